// Stand-in for the maker's SDK photo panel: shows a captured photo on the panel it sits on (prefab UI/Snapshot) until ButtonClose hides it.
using UnityEngine;

public class LBSnapshot : MonoBehaviour {

    public static LBSnapshot Current;

    void Awake() {
        Current = this;
    }

    void OnDestroy() {
        if (Current == this) {
            Current = null;
        }
    }

    public void ShowSnapshot(Texture2D tex) {
        GameObject panel = WJUtils.FindGameObjectByName(gameObject, "Panel");
        panel.SetActive(true);
        WJUtils.FindComponent<UITexture>(panel, "Photo").mainTexture = tex;
    }

    // ButtonClose's second onClick target.
    public void HideSnapshot() {
        WJUtils.FindGameObjectByName(gameObject, "Panel").SetActive(false);
    }
}
