/*
 * Shows a scene whose only action is opening the native game promotion 0.3 seconds after start.
 * Invoke finds PopGamePromotion by its name, so the method must keep that name.
 */
using DG.Tweening;
using UnityEngine;

public class P054Scene : PBaseScene
{
    #region Inspector

    #endregion

    #region 属性

    #endregion

    #region Member




    #endregion


    #region Overrides

    protected override PageNumber GetPageNum()
    {

        return PageNumber.P054;
    }

    #endregion

    #region 复写PBaseScene

    protected override void SuperAwake()
    {

        base.SuperAwake();

    }

    protected override void SuperStart()
    {

        base.SuperStart();

        Invoke("PopGamePromotion", 0.3f);
    }

    protected void PopGamePromotion()
    {

        Debug.Log("国内互推功能弹出  ——————————————————————————————");

        WJUtils.NativeGamePromotion();

        Debug.Log("国内互推功能弹出  ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");

    }

    #endregion

    #region Protected Methods



    #endregion
}
