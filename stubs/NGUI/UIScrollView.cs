// Stand-in for NGUI's UIScrollView: a clipped view moved by its horizontal scroll bar; contentWidth stands in for the measured content.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public UIScrollBar horizontalScrollBar;
    public float contentWidth;

    internal void OnBarValue(float value)
    {
        UIPanel panel = GetComponent<UIPanel>();
        float view = panel != null && panel.baseClipRegion.z > 0f ? panel.baseClipRegion.z : 1363f;
        float range = contentWidth - view;
        Vector3 p = transform.localPosition;
        p.x = range * 0.5f - value * range;
        transform.localPosition = p;
    }
}
