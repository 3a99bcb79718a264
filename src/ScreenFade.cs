/*
 * Builds a full-screen tinted cover on its own UIPanel under UI Root and drives it in two timed
 * halves from Update. The alpha rises to 1 and onCovered runs; then the alpha falls back to 0, the
 * object is destroyed and onDone runs.
 */
using UnityEngine;

/// <summary>
/// 全屏转场: 颜色遮罩在 seconds/2 内淡入, 回调 onCovered, 再淡出, 回调 onDone 后销毁.
/// Runs from its own Update, since pages call DOTween.KillAll when destroyed.
/// </summary>
public class ScreenFade : MonoBehaviour
{
    protected UITexture mCover;
    protected float mHalf;
    protected float mTime;
    protected bool mIsCovered;
    protected ED_Void_F mOnCovered;
    protected ED_Void_F mOnDone;

    public static ScreenFade ShowScreenFade(Color color, float seconds, ED_Void_F onCovered, ED_Void_F onDone, float depth)
    {
        GameObject go = new GameObject("ScreenFade");
        GameObject root = GameObject.Find("UI Root");
        if (root != null)
        {
            go.transform.SetParent(root.transform, false);
        }
        // depth is truncated to an int, e.g. 10.7 becomes panel depth 10.
        go.AddComponent<UIPanel>().depth = (int)depth;

        GameObject cover = new GameObject("Cover");
        cover.transform.SetParent(go.transform, false);
        UITexture texture = cover.AddComponent<UITexture>();
        texture.mainTexture = Texture2D.whiteTexture;
        texture.width = 3000;
        texture.height = 3000;
        // The white texture takes the colour from the UITexture tint and starts fully transparent.
        texture.color = new Color(color.r, color.g, color.b, 0f);

        ScreenFade fade = go.AddComponent<ScreenFade>();
        fade.mCover = texture;
        // Each half lasts seconds / 2: with seconds 1, the alpha reaches 0.5 at 0.25 s on the way
        // in.
        fade.mHalf = seconds / 2f;
        fade.mOnCovered = onCovered;
        fade.mOnDone = onDone;
        return fade;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        // A zero or negative half makes k 1 at once, so each phase completes in a single frame.
        float k = mHalf > 0f ? Mathf.Clamp01(mTime / mHalf) : 1f;
        SetAlpha(mIsCovered ? 1f - k : k);
        if (k < 1f)
        {
            return;
        }
        // mTime resets so the fade-out half starts from zero.
        mTime = 0f;
        if (!mIsCovered)
        {
            mIsCovered = true;
            if (mOnCovered != null)
            {
                mOnCovered(1f);
            }
        }
        else
        {
            // Destroy is applied at the end of the frame, so onDone still runs afterwards;
            // onCovered receives 1 and onDone receives 0.
            Destroy(gameObject);
            if (mOnDone != null)
            {
                mOnDone(0f);
            }
        }
    }

    protected void SetAlpha(float alpha)
    {
        Color c = mCover.color;
        mCover.color = new Color(c.r, c.g, c.b, alpha);
    }
}
