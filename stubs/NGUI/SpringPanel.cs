// Stand-in for NGUI's SpringPanel: springs its object's localPosition to target (within 0.5 s), then disables itself.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;

    float mTime;

    void OnEnable() { mTime = 0f; }

    void Update()
    {
        float dt = Time.unscaledDeltaTime;
        mTime += dt;
        Vector3 p = transform.localPosition;
        float k = 1f - (float)System.Math.Exp(-10f * dt);
        p = new Vector3(p.x + (target.x - p.x) * k, p.y + (target.y - p.y) * k, p.z + (target.z - p.z) * k);
        bool close = Mathf.Abs(target.x - p.x) < 0.5f && Mathf.Abs(target.y - p.y) < 0.5f && Mathf.Abs(target.z - p.z) < 0.5f;
        // Snaps to target after 0.5 s here; NGUI's SpringPanel stops only once it is close enough.
        if (close || mTime >= 0.5f)
        {
            transform.localPosition = target;
            enabled = false;
        }
        else transform.localPosition = p;
    }
}
