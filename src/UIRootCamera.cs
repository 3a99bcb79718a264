using UnityEngine;

/// <summary>
/// Marks the UI Root's camera; ApplicationScene and PBaseScene add it, nothing calls into it.
/// </summary>
public class UIRootCamera : MonoBehaviour
{
}
