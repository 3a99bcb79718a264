// Stand-in for NGUI's UIPanel: draw order (depth, sorting order), alpha and clipping of the widgets under it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
    public bool useSortingOrder;
    public int sortingOrder;
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
}
