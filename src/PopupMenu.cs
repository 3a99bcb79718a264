/*
 * Connects an LBPopupMenu to the scene: it turns the menu's open and close events and button
 * clicks into this component's own events, and dims the screen with a full-screen mask while the
 * menu is open. Start subscribes to the store's static purchase event and to the menu's open and
 * close events, builds the mask, and drops buttons that do not apply; OnDestroy undoes those
 * subscriptions. Opening fades the mask in and closing fades it out. Touching the mask closes the
 * menu.
 */
using UnityEngine;
using DG.Tweening;

public class PopupMenu : MonoBehaviour {

	public delegate void EventParamNull();
	protected NGUIEventDelegate mMask;

    public event EventParamNull OnClickGoHome;
    public event EventParamNull OnClickTakePhoto;
    public event EventParamNull OnPurchased;
    public event EventParamNull OnMenuOpen;
    public event EventParamNull OnMenuClose;

	void Start () {
        // LBPopupMenu.Current must already exist when Start runs, because every line below uses
        // it.
        Store.OnStorePurchasedCallback += OnStoreCallback;
        LBPopupMenu.Current.OnCloseMenu += OnClosePopupMenu;
		LBPopupMenu.Current.OnOpenMenu += OnOpenPopupMenu;

		CreateMaskSprite ();

		if (Common.IsInAppPurchased ()) {
			LBPopupMenu.Current.RemoveButton ("but_store");
		}

		if (WJUtils.IsMoreGameEnabled () == false) {
			LBPopupMenu.Current.RemoveButton ("but_mgame");
		}
	}

    void OnDestroy()
    {
        // The store event is static, so without this removal it would keep calling a destroyed
        // component.
        Store.OnStorePurchasedCallback -= OnStoreCallback;
        if (LBPopupMenu.Current != null)
        {
            LBPopupMenu.Current.OnCloseMenu -= OnClosePopupMenu;
            LBPopupMenu.Current.OnOpenMenu -= OnOpenPopupMenu;
        }
    }

	protected void CreateMaskSprite()
    {
		UISprite sprite = NGUITools.AddSprite(gameObject,LBPopupMenu.Current.ButtonAtlas,"none",int.MaxValue);
		// Placing the mask 50 depth units below the buttons keeps it under them while it still
		// catches taps everywhere else; alpha starts at 0, so it stays invisible until the fade.
		sprite.depth = LBPopupMenu.Current.ButtonDepth - 50;
		sprite.color = new Color (0, 0, 0, 0);

        mMask = sprite.gameObject.AddComponent<NGUIEventDelegate>();
        // A scale of 2999 makes the sprite cover the screen, and the BoxCollider lets NGUI deliver
        // touches to it; it starts inactive.
        mMask.transform.localScale = new Vector3(2999, 2999f, 1f);
        mMask.gameObject.SetActive(false);
        mMask.gameObject.AddComponent<BoxCollider>();
        mMask.OnTouchBegin += OnTouchMaskSprite;
        mMask.name = "Mask";
    }

    protected void OnTouchMaskSprite(NGUIEventDelegate sender)
    {
        LBPopupMenu.Current.CloseMenu();

        mMask.RemoveEventFocus();
    }

    void OnOpenPopupMenu()
    {
		// The mask is activated before the fade, so its collider blocks touches while the fade is
		// still running.
		mMask.gameObject.SetActive (true);

		UISprite sprite = mMask.GetComponent<UISprite> ();

		// kill old tween
		DOTween.Kill(sprite, false);
		DOTween.To(()=>sprite.alpha,a=>sprite.alpha=a,0.3f,0.3f).SetEase(Ease.Linear).SetId(sprite);
        
		if (OnMenuOpen != null)
        {
            OnMenuOpen();
        }
    }

    void OnClosePopupMenu()
    {
		UISprite sprite = mMask.GetComponent<UISprite> ();

		// kill old tween
		DOTween.Kill(sprite, false);
		// The mask is deactivated only after the 0.3 second fade to alpha 0 ends, so it keeps
		// blocking touches until then.
		DOTween.To(()=>sprite.alpha,a=>sprite.alpha=a,0f,0.3f).SetEase(Ease.Linear).SetId(sprite).OnComplete(
			()=>{mMask.gameObject.SetActive(false);});

        if (OnMenuClose != null)
        {
            OnMenuClose();
        }
    }

    void OnStoreCallback()
    {
        if (OnPurchased != null)
        {
            OnPurchased();
        }

		// A purchase may have unlocked everything, in which case the store button is taken off the
		// menu.
		if (Common.IsInAppPurchased ()) {
			LBPopupMenu.Current.RemoveButton ("but_store");
		}
    }

    public void OnPopupMenuClick(LBPopupMenu popupMenu)
    {
        // The branch is chosen from UIButton.current, so this must be called from an NGUI button
        // click while that value is set.
        string btnName = UIButton.current.name;
		if (btnName == "but_take_photo") {
            if (OnClickTakePhoto != null) {
                OnClickTakePhoto();
            }

			LBPopupMenu.Current.CloseMenu (false);
        } else if (btnName == "but_home") {
			Common.PlaySoundEffect("Common:button");

            if (OnClickGoHome != null) {
                OnClickGoHome();
            }
        } else if (btnName == "but_store") {
			Store.ShowMainStore ();

			LBPopupMenu.Current.CloseMenu (false);
        } else if (btnName =="but_menu_open") {
			Common.PlaySoundEffect("Common:button");
		} else if (btnName == "but_mic_o") {
			Common.PlaySoundEffect("Common:button");
        } else if (btnName =="but_mgame") {
			Common.PlaySoundEffect("Common:button");
			WJUtils.ShowMoreGameDialog ("MORE_GAMES_APP_KEY", "http://moregames.example/");
		} else if (btnName=="but_info") {
			InfoDialog.ShowDialog();
			LBPopupMenu.Current.CloseMenu (false);
		} else if (btnName == "but_gamecenter") {
			Common.PlaySoundEffect("Common:button");
			WJUtils.GameCenterShowLeaderBoard();
		}
	}
}
