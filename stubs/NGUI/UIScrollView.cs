// Stand-in for NGUI's UIScrollView: a clipped view moved by its horizontal scroll bar; contentWidth and contentCenter stand in for the measured content bounds.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public UIScrollBar horizontalScrollBar;
    public float contentWidth;
    public float contentCenter;

    internal void OnBarValue(float value)
    {
        UIPanel panel = GetComponent<UIPanel>();
        float view = panel != null && panel.baseClipRegion.z > 0f ? panel.baseClipRegion.z : 1363f;
        float range = contentWidth - view;
        Vector3 p = transform.localPosition;
        p.x = range * 0.5f - value * range - contentCenter;
        transform.localPosition = p;
    }
}
