// Stand-in for NGUI's UICamera: the camera that delivers touches; the player does the touching.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public bool allowMultiTouch = true;

    public static Camera mainCamera { get { return Camera.main; } }
}
