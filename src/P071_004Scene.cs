/*
 * Opens the elephant-shower lock screen. On start the title bounces in, the elephant drops into
 * place, sounds play, ads hide and the ElephantShower lock panel pops for Icon_P004.
 * GotoUnlockScene loads P004, and the panda's closed-eye overlay blinks repeatedly at random
 * intervals.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class P071_004Scene : PBaseScene
{
    #region Inspector

    #endregion

    #region 属性

    #endregion

    #region Member

    private GameObject mOthers;
    private GameObject mElephant;
    private GameObject mEyesClose;
    private GameObject mPanda;
    private GameObject mTittle;
    #endregion


    #region Overrides

    protected override PageNumber GetPageNum()
    {

        return PageNumber.P071_004;
    }
    #endregion

    #region 复写PBaseScene

    protected override void SuperAwake()
    {

        base.SuperAwake();

        Initialize();
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        GameStart();

        HideAds();
        PopupLockPanel();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    protected override void OnFinishLoading()
    {
        base.OnFinishLoading();
    }

    #endregion

    #region Protected Methods

    protected void Initialize()
    {

        mPanda = WJUtils.FindGameObjectByName(mCenter, "panda");
        mOthers = WJUtils.FindGameObjectByName(mCenter, "Others");
        mElephant = WJUtils.FindGameObjectByName(mOthers, "elephant");
        mEyesClose = WJUtils.FindGameObjectByName(mPanda, "panda_eye_circle_close");

        mTittle = WJUtils.FindGameObjectByName(mCenter, "Tittle");

        // The title's own TweenScale is held off until the bounce finishes, so the two never drive
        // its scale at the same time.
        mTittle.GetComponent<TweenScale>().enabled = false;

    }

    protected void GameStart()
    {

        mTittle.SetActive(true);
        var tarScale = mTittle.transform.localScale;
        mTittle.transform.localScale = Vector3.zero;
        mTittle.transform.DOScale(tarScale, 1.0f).SetEase(Ease.OutBounce).OnComplete(() =>
        {
            mTittle.GetComponent<TweenScale>().enabled = true;
        });

        Common.PlaySoundEffect("P071:vo-girl-can-you-bath-elephant-sarah");
        Common.PlaySoundEffect("P071:004_click_baby");

        Vector3 pos = mElephant.transform.localPosition;
        // Starts the elephant 200 above the top anchor's local y and drops it linearly to its
        // scene y over one second. The two-argument Vector3 sets z to 0.
        mElephant.transform.localPosition = new Vector3(pos.x, mTop.transform.localPosition.y + 200);

        mElephant.transform.DOLocalMoveY(pos.y, 1.0f).SetEase(Ease.Linear);

        PandaBlinkClose();
    }

    protected void PopupLockPanel()
    {
        SceneLockPanel.Popup("ElephantShower", Store.StoreType.ElephantShower, "Icon_P004");
    }

    public override void GotoUnlockScene()
    {

        GotoScene("P004", "LoadingScene");
    }

    protected void PandaBlinkClose()
    {
        // The integer Random.Range(1, 10) gives a wait of 1 to 9 seconds before each blink.
        var rateInt = UnityEngine.Random.Range(1, 10);
        mEyesClose.SetActive(true);
        mEyesClose.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
        // Fades the overlay in over 0.2 s after the wait, then out over 0.2 s. Calling
        // PandaBlinkClose again when the fade-out completes makes the blink repeat with a new
        // random wait each time.
        DOTween.ToAlpha(() => mEyesClose.GetComponent<UITexture>().color, x => mEyesClose.GetComponent<UITexture>().color = x, 1, 0.2f).SetDelay(rateInt).OnComplete(() =>
        {
            DOTween.ToAlpha(() => mEyesClose.GetComponent<UITexture>().color, x => mEyesClose.GetComponent<UITexture>().color = x, 0f, 0.2f).OnComplete(PandaBlinkClose);
        });
    }
    #endregion
}
