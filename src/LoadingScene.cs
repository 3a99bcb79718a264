/*
 * Runs scene changes through an additive loading scene and picks an ad to show before each one.
 * GotoScene stores the target scene and wait time in static fields, sets IsLoading and loads the
 * loading scene. The component in that scene fades in, loads a blank scene, waits, loads the
 * target, then fades out, clears IsLoading and destroys itself. ShouldDisplayAds uses the target
 * page and the shared PBaseScene.mEnterGameCount counter to choose between a Chartboost ad, a
 * reward video or nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 所有脚本都放到一个节点下方便操作
/// </summary>
public class LoadingScene : MonoBehaviour
{
    #region 静态Loading工具

    public static bool IsLoading;
    private static float sLoadingWait = 2f;
    private static string sNextScene=string.Empty;

    /// <summary>
    /// Calls made while IsLoading is true are ignored until the fade-out clears it, and the default
    /// loadingWait of 1 replaces the field's initial 2 on every call.
    /// </summary>
    public static void GotoScene(string toSceneKey, string loadingSceneName = "LoadingScene", float loadingWait = 1f)
    {
        if (IsLoading)
        {
            return;
        }
        sLoadingWait = loadingWait;
        sNextScene = toSceneKey;

        IsLoading = true;

        // Additive mode keeps the current scene under the fade-in, and the component there reads
        // sNextScene and sLoadingWait.
        SceneManager.LoadSceneAsync(loadingSceneName, LoadSceneMode.Additive);
    }

    #endregion

    #region 动画

    private LoadingFade mLoadingFadeFunction;

    private void Awake()
    {
        mLoadingFadeFunction = gameObject.GetComponent<LoadingFade>();
        if (mLoadingFadeFunction)
        {
            mLoadingFadeFunction.Init();
        }
        else
        {
            Debug.LogError("需要在此处挂上 LoadingFade 接口来实现切场景动画!");
        }
    }

    private void Start()
    {
        // The blank scene loads in single mode and unloads the loading scene, so this object must
        // survive to finish the coroutine and fade-out.
        DontDestroyOnLoad(gameObject);
        mLoadingFadeFunction.FadeIn
        (() =>
        {
           StartCoroutine(LoadNextScene());
        });
    }
    #endregion
    private IEnumerator LoadNextScene()
    {
        ShouldDisplayAds();
        yield return SceneManager.LoadSceneAsync("LoadingBlankScene");
        yield return new WaitForSeconds(sLoadingWait);
        yield return SceneManager.LoadSceneAsync(sNextScene);
        mLoadingFadeFunction.FadeOut
        (() =>
        {
            // The flag is cleared only here, so GotoScene calls are refused for the whole
            // transition.
            IsLoading = false;
            DestroyImmediate(gameObject,true);
        });
    }


    /// <summary>
    ///1.在第一期的版本里，玩家在点击第一轮游戏的时候不加广告，
    ///2.之后的在准备页面（选择游戏套装）如果玩家不点击开始游戏的话则在点击小游戏和回到准备页面的时候加广告，
    ///3.如果玩家点击开始游戏的话，则在游戏结束进入页面的时候加广告
    /// </summary>
    protected void ShouldDisplayAds()
    {
        // These target pages show no ad and leave the counter unchanged.
        if (sNextScene == PageNumber.P050.ToString() ||
        sNextScene == PageNumber.P053.ToString() ||
        sNextScene == PageNumber.P040.ToString() ||
        sNextScene == PageNumber.P054.ToString() || 
        sNextScene == PageNumber.p021_reward.ToString())
            return;
        if (sNextScene == PageNumber.P051.ToString() )
        {
            // If the click-play flag is set, entering P051 clears it and shows nothing.
            if (Singleton<GameProgressDate>.Instance.IsClickPlayRunMainScene())
            {
                Singleton<GameProgressDate>.Instance.DisenableClickPlayRunMainScene();
            }
            else
            {

                // On this path the counter is read but never incremented.
                if (PBaseScene.mEnterGameCount >= 3)
                {
                    Common.ChartBoostCheckCounterAndShow(true, false, WJUtils.ChartboostLocation.Default);
                    PBaseScene.mEnterGameCount = 0;
                }
                else
                {
                    Debug.Log("<color=yellow>show PlayGetFreeRewardVideo.</color>");
                    WJUtils.CallAction_Void(_ScriptSubscriber.PlayGetFreeRewardVideo, string.Empty);
                }
               
            }

        }
        else
        {
            // Each other entry adds one, so a count of 2 becomes 3, and the next entry shows the
            // Chartboost ad and resets it to 0.
            if (PBaseScene.mEnterGameCount >= 3)
            {
                Common.ChartBoostCheckCounterAndShow(true, false, WJUtils.ChartboostLocation.Default);
                PBaseScene.mEnterGameCount = 0;
            }
            else
            {
                PBaseScene.mEnterGameCount++;
                Debug.Log("<color=red>进入小游戏的次数</color>" + PBaseScene.mEnterGameCount);
                Debug.Log("<color=yellow>show PlayGetFreeRewardVideo.</color>");
                WJUtils.CallAction_Void(_ScriptSubscriber.PlayGetFreeRewardVideo, string.Empty);
            }
           
        }
    }
}
