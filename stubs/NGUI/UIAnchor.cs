// Stand-in for NGUI's UIAnchor: on its next Update puts its object at a side of the screen (or of its container), then disables itself.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Side side = Side.Center;
    public Vector2 pixelOffset;
    public GameObject container;

    void Update()
    {
        // The area is the screen in UI Root units (768 high), or the container's widget.
        Vector3 c = transform.root.position;
        float hw = Screen.width * 384f / Screen.height, hh = 384f;
        if (container != null)
        {
            c = container.transform.position;
            UIWidget w = container.GetComponent<UIWidget>();
            hw = w != null ? w.width * 0.5f : 0f;
            hh = w != null ? w.height * 0.5f : 0f;
        }
        float sx = side == Side.Left || side == Side.TopLeft || side == Side.BottomLeft ? -1f
            : side == Side.Right || side == Side.TopRight || side == Side.BottomRight ? 1f : 0f;
        float sy = side == Side.Bottom || side == Side.BottomLeft || side == Side.BottomRight ? -1f
            : side == Side.Top || side == Side.TopLeft || side == Side.TopRight ? 1f : 0f;
        float k = 768f / Screen.height;
        Vector3 p = transform.parent != null ? transform.parent.position : Vector3.zero;
        transform.localPosition = new Vector3(c.x + sx * hw + pixelOffset.x * k - p.x,
            c.y + sy * hh + pixelOffset.y * k - p.y, transform.localPosition.z);
        enabled = false;
    }
}
