// Stand-in for the maker's SDK application base: keeps its object across scenes and passes app pause/resume and more-games events to the game.
using UnityEngine;

public class WJApplication : MonoBehaviour {

    void Awake() {
        DontDestroyOnLoad(gameObject);
        SuperOnAwake();
    }

    protected virtual void SuperOnAwake() {
    }

    void OnApplicationPause(bool paused) {
        if (paused) {
            ApplicationDidEnterBackground();
        } else {
            ApplicationWillEnterForeground();
        }
    }

    public virtual void ApplicationDidEnterBackground() {
    }

    public virtual void ApplicationWillEnterForeground() {
    }

    // WJUtils.ShowMoreGameDialog raises Show and then Close here.
    public virtual void OnMoreGameEvent(MoreGameEvent e) {
    }
}
