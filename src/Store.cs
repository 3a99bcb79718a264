/*
 * Runs an NGUI store popup built on PopupBoxBase. Its static OnStorePurchasedCallback tells
 * listeners when a purchase or restore succeeds. ShowMainStore itself only shows a message box.
 * SuperAwake looks up the buttons and scroll view, records whether ads were showing and starts the
 * show animation; SuperStart sizes the scroll view's clip region to the screen and gathers the
 * item objects. OnBeginShow hides ads and scene buttons, and OnHidedOver brings them back. IAP
 * results mark items dirty, raise the event and, once everything is bought, close the store 2
 * seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Store : PopupBoxBase
{
    public delegate void EventStore();
    public static event EventStore OnStorePurchasedCallback;
    public static void NotifyPurchasedCallback()
    {
        if (OnStorePurchasedCallback != null)
        {
            OnStorePurchasedCallback();
        }
    }

    public enum StoreType
    {
        GetAll = 0,
        NoAds,
        WashingMachine,
        ClosetCleanup,
        CarWash,
        LemonSnack,
        BambooTreat,
        FloorBuffer,
        ElephantShower,
        VacuumCleaner,
        MilkDrink,
    };

    /// <summary>
    /// These tags tell restore results from purchase results in OnNotifyIapCallback.
    /// </summary>
    public const int RESTORE_TAG = 9001;
    public const int PURCHASED_TAG = 9002;

    [HideInInspector]
    public List<StoreItem> StoreItems = new List<StoreItem>();

    protected bool mIsAdsVisible = false;
    protected UIButton mBtnRestore;
    protected UIButton mBtnClose;
	public UIScrollView mScrollView ;
	List<GameObject>itemList;

    public static void ShowMainStore()
    {
		// Shows an OK-only box from the "UI/MessageBox" prefab, with a callback that does nothing.
		MessageBox.Popup ("请连接网络后免费解锁!",MessageBox.Type.OK, 
			new MessageBox.EventMessageBoxCallback(
            delegate(MessageBox.Result RESULT)
            {
				// nothing
            }),"UI/MessageBox");
    }

    protected static Store Create(string prefabName)
    {
        // The store is placed under Screen_Center and renamed "Store"; a Store component is added
        // if the prefab has none.
        GameObject parentObj = GameObject.Find("UI Root/Screen_Center");

        GameObject storeObj = WJUtils.InstantiatePrefab(prefabName, parentObj);
        storeObj.name = "Store";

        if (storeObj.GetComponent<Store>() == null)
        {
            storeObj.AddComponent<Store>();
        }

        return storeObj.GetComponent<Store>();
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();

        Init();
        StoreItems.Clear();
        // Ads are only shown again in OnHidedOver if they were visible before the store opened.
        mIsAdsVisible = WJUtils.IsAdsVisible();

        Show(null, PopupMode.ScaleOutbackWithAlpha);
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        transform.localPosition = new Vector3(0, 0, -50f);
        float scale = (float)Screen.width / Screen.height;

        float times = CameraUtils.getTimes ();
		// At times 1 or above the clip is a fixed 1363x480. Otherwise the width follows the aspect
		// ratio: on a 1024x768 screen the width is 1024, and (1024-1363)/2 = -169.5 gives a clip
		// offset of -169.5 and a local x of 169.5.
		if (times >= 1) {
			print ("<color=yellow> times </color> ====== " + times);
			mBtnClose.GetComponent<UIAnchor> ().container = WJUtils.FindGameObjectByName (this.gameObject,"back");
			mScrollView.GetComponent<UIPanel>().baseClipRegion = new Vector4(0,0,1363,480);
		} 
        else 
        {
            mBtnClose.GetComponent<UIAnchor>().container = gameObject;
            mScrollView.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, Screen.width * 768f / Screen.height , 480);
            mScrollView.GetComponent<UIPanel>().clipOffset = new Vector2((Screen.width * 768f / Screen.height - 1363f) / 2f, 52);
            mScrollView.transform.localPosition = -new Vector2((Screen.width * 768f / Screen.height - 1363f) / 2f, 0);
		}

		itemList = new List<GameObject> ();
		// These are the direct children of "Item" in hierarchy order; OnRefreshFreeTime pairs them
		// by index with StoreItems.
		foreach (Transform tr in WJUtils.FindGameObjectByName(mScrollView.gameObject,"Item").transform) {
			itemList.Add(tr.gameObject);
		}
    }

    protected override void OnBeginShow()
    {
        base.OnBeginShow();
        WJUtils.HideAds();
        print("stroe hide ads");

        string scene = SceneManager.GetActiveScene().name;
        // In P050 and P051 the more-games button is hidden, and P051 also hides its top-right box;
        // OnHidedOver shows them again, with offset -160 in P051 and 0 in P050.
        if (scene == "P050" || scene == "P051")
        {
			WJUtils.HideMoreGameButton ();
            if (scene == "P051")
            {
                GameObject infoButton = GameObject.Find("UI Root/Screen_TopRight/box");
                if (infoButton)
                {
                    infoButton.SetActive(false);
                }
            }
        }
    }

    protected override void OnHidedOver()
    {
        base.OnHidedOver();

        if (mIsAdsVisible) {
			Common.ShowAdsLastPos ();
        }
        
		string scene = SceneManager.GetActiveScene ().name;
		if (scene == "P051") {
			Common.ShowMoreGameButton (-160);
            GameObject infoButton = GameObject.Find("UI Root/Screen_TopRight/box");
            if (infoButton)
            {
                infoButton.SetActive(true);
            }

		} else if (scene == "P050") {
			Common.ShowMoreGameButton (0);
		} 

    }
    


    protected void OnClickRestore()
    {
		Common.PlaySoundEffect("Common:button");
        WJUtils.InAppRestore(RESTORE_TAG, OnNotifyIapCallback);
    }

    protected void OnClickClose()
    {
		Common.PlaySoundEffect("Common:button");
        // This cancels any pending auto-close, so a manual close is not followed by a second Hide.
        CancelInvoke("OnClickClose");
        Hide(null);

        // If the PBase object has a P051Scene, its item states are reset after the store closes.
        if (GameObject.Find("PBase").GetComponent<P051Scene>() != null)
        {
            GameObject.Find("PBase").GetComponent<P051Scene>().ResetAllItemState();
        }
    }

    public void OnNotifyIapCallback(int callbackTag, string callbackValue)
    {
        // A purchase tag is always accepted, but a restore only when the value is "R"; anything
        // else is ignored.
        if (callbackTag == PURCHASED_TAG || (callbackTag == RESTORE_TAG && callbackValue == "R"))
        {
            for (int i = 0; i < StoreItems.Count; ++i)
            {
                StoreItems[i].Dirty();
            }

            if (OnStorePurchasedCallback != null)
            {
                OnStorePurchasedCallback();
            }

            if (Common.IsInAppPurchased())
            {
                // CancelInvoke first means repeated callbacks schedule only one close, 2 seconds
                // out.
                CancelInvoke("OnClickClose");
                Invoke("OnClickClose", 2);
            }
        }
    }

    protected void Init()
    {
        // close
        mBtnClose = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Close").GetComponent<UIButton>();

        mBtnClose.onClick.Add(new EventDelegate(OnClickClose));

        // restore
		GameObject restoreObj = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Restore");
		if (restoreObj != null) {
			mBtnRestore = restoreObj.GetComponent<UIButton>();
			mBtnRestore.onClick.Add(new EventDelegate(OnClickRestore));
		}

		mScrollView = WJUtils.FindGameObjectByName (WJUtils.FindGameObjectByName (gameObject, "content"),
			"ScrollView").GetComponent<UIScrollView> ();

		if (mBtnRestore != null) {
			mBtnRestore.gameObject.SetActive (false);
		}
	}


	
	/// <summary>
	/// Follows the same path as a successful purchase, and also tells each item's GetFree button,
	/// if it has one, to refresh.
	/// </summary>
	public void OnRefreshFreeTime() {
		for (int i = 0; i < itemList.Count; i++) {
			StoreItems[i].Dirty();
			if (WJUtils.FindGameObjectByName(itemList[i], "GetFree") != null) {
				GetFreeButton getFreeButton = WJUtils.FindGameObjectByName(itemList[i], "GetFree").GetComponent<GetFreeButton>();
				getFreeButton.OnNotityGetFree();
			}
		}

		if (OnStorePurchasedCallback != null) {
			OnStorePurchasedCallback();
		}
		
		if (Common.IsInAppPurchased()) {
			CancelInvoke("OnClickClose");
			Invoke("OnClickClose", 2);
		}
	}
}
