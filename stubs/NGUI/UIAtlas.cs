// Stand-in for NGUI's UIAtlas: the sprite sheet a UISprite names; blank art, so it holds nothing.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
