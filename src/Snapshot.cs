/*
 * Runs the buttons of a screenshot panel, picked by the clicked button's name: share, email, save
 * to the album, or close, which raises OnClickClose.
 */
using UnityEngine;

public class Snapshot : MonoBehaviour
{
    public delegate void EventClose();
    public event EventClose OnClickClose;

    void OnSnapshotButtonClick()
    {
		string btnName = UIButton.current.name;

        if (btnName == "ButtonShare")
        {
			Common.PlaySoundEffect("Common:button");
            // Share and email both save the last screenshot first and pass on the path that save
            // returns.
            string photoPath = WJUtils.SaveLastScreenshot(false);
			WJUtils.SharePhoto(photoPath,"","FACEBOOK_APP_ID");
        }
        else if (btnName == "ButtonEmail")
        {
			Common.PlaySoundEffect("Common:button");
            string photoPath = WJUtils.SaveLastScreenshot(false);

			WJUtils.SendEMail (Common.EMAIL_SHARE + photoPath);
        }
        else if (btnName == "ButtonPhotos")
        {
			Common.PlaySoundEffect("Common:button");
            WJUtils.SaveLastScreenshotToSystemAlbum(Common.SAVETO_ALBUM_FOLDER);
        }
        else if (btnName == "ButtonClose")
        {
			Common.PlaySoundEffect("Common:close");
            if (OnClickClose != null)
            {
                OnClickClose();
            }
        }
    }
}
