/*
 * Builds an info popup under the scene's UI Root and routes its button clicks by button name to
 * closing, a social page, feedback email or a store rating prompt.
 */
using System;
using UnityEngine;

public class InfoDialog : PopupBoxBase
{
    #region Init

    /// <summary>
    /// 显示InfoDialog
    /// </summary>
    public static void ShowDialog()
    {
        // Each call creates a new dialog from the prefab and keeps no reference to it.
        GameObject dialog = Common.InstantiateDump("UI/InfoDialog", GameObject.Find("UI Root"), true);
        dialog.GetComponent<InfoDialog>().Show(null, PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
    }

    #endregion

    public void OnButtonClick()
    {
        // Matching is by the clicked object's name, so renaming a button in the prefab silently
        // drops its action.
        switch (UIButton.current.name)
        {
            case "ButtonClose":
                Hide(null, true);
                break;

            case "ButtonFacebook":
                WJUtils.OpenURL("http://www.facebook.com/ExampleStudioGame");
                break;

            case "ButtonEmail":
                // The app's version name is appended to the feedback constant.
                WJUtils.SendEMail(Common.EMAIL_FEEDBACK + WJUtils.GetThisAppVerName());
                break;

            case "ButtonRate":
                WJUtils.PromptForRating(String.Empty, Common.RATE_MESSAGE, "market://details?id=com.example.pandacare.vivo", false);
                break;
        }
    }
}
