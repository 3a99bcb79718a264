using UnityEngine;

/// <summary>
/// 切场景遮罩: 子物体 Cover 的 UITexture 在 0.5 秒内淡入/淡出.
/// Runs from its own Update, since pages call DOTween.KillAll when destroyed.
/// </summary>
public class LoadingFade : MonoBehaviour
{
    private const float FADE_TIME = 0.5f;

    protected UITexture mCover;
    protected bool mIsFading;
    protected float mFrom;
    protected float mTo;
    protected float mTime;
    protected ED_Void mCallback;

    public void Init()
    {
        mCover = transform.Find("Cover").GetComponent<UITexture>();
        SetAlpha(0f);
    }

    public void FadeIn(ED_Void callback)
    {
        Begin(0f, 1f, callback);
    }

    public void FadeOut(ED_Void callback)
    {
        Begin(1f, 0f, callback);
    }

    protected void Begin(float from, float to, ED_Void callback)
    {
        mFrom = from;
        mTo = to;
        mTime = 0f;
        mCallback = callback;
        mIsFading = true;
        SetAlpha(from);
    }

    void Update()
    {
        if (!mIsFading)
        {
            return;
        }
        mTime += Time.deltaTime;
        float k = Mathf.Clamp01(mTime / FADE_TIME);
        SetAlpha(Mathf.Lerp(mFrom, mTo, k));
        if (k >= 1f)
        {
            mIsFading = false;
            ED_Void callback = mCallback;
            mCallback = null;
            // The callback may destroy this object (LoadingScene does on FadeOut).
            if (callback != null)
            {
                callback();
            }
        }
    }

    protected void SetAlpha(float alpha)
    {
        Color c = mCover.color;
        mCover.color = new Color(c.r, c.g, c.b, alpha);
    }
}
