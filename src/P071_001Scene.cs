/*
 * Opens the car-wash lock screen. On start it pops the CarWash lock panel for Icon_P001, bounces
 * the title in, plays four sounds and hides ads. GotoUnlockScene is overridden to load P001
 * through the loading scene.
 */
using DG.Tweening;
using UnityEngine;

public class P071_001Scene : PBaseScene
{
    #region Inspector

    #endregion

    #region 属性

    #endregion

    #region Member
    private GameObject mPanel;
    private GameObject mTittle;
    #endregion


    #region Overrides

    protected override PageNumber GetPageNum()
    {

        return PageNumber.P071_001;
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
        PopupLockPanel();

        GameStart();

        HideAds();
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

        mPanel = WJUtils.FindGameObjectByName(mCenter, "Panel");
        mTittle = WJUtils.FindGameObjectByName(mPanel, "Tittle");

    }

    protected void GameStart()
    {
        mTittle.SetActive(true);
        // The title's scene scale is read before zeroing it, then the title bounces from zero back
        // to that scale over one second.
        var tarScale = mTittle.transform.localScale;
        mTittle.transform.localScale = Vector3.zero;
        mTittle.transform.DOScale(tarScale, 1.0f).SetEase(Ease.OutBounce);
        Common.PlaySoundEffect("P071:vo-girl-welcome-to-carwash");
        Common.PlaySoundEffect("P071:001_baby_yiyiyaya");
        Common.PlaySoundEffect("P071:001_air");
        Common.PlaySoundEffect("P071:001_water");
    }

    protected void PopupLockPanel()
    {
        SceneLockPanel.Popup("CarWash", Store.StoreType.CarWash, "Icon_P001");
    }

    public override void GotoUnlockScene()
    {
        Debug.Log("GotoUnlockScene  " + this.GetPageNum());

        GotoScene("P001", "LoadingScene");
    }
    #endregion
}
