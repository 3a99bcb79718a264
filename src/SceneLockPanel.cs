/*
 * Displays an unlock panel for a locked scene, with purchase buttons and a route through watching
 * reward videos. Popup instantiates the panel under the center anchor and fills in its keys and
 * templates. Start wires the buttons, fills in prices and starts two one-second refreshes.
 * OnRefreshUI closes the panel once the store item is purchased or the video unlock flag is set.
 * OnRefreshScheduleLab shows the watched count and calls OnClickGet when the count reaches the
 * template total, which stores the unlock, disables input and schedules the jump to the unlocked
 * scene.
 */
using UnityEngine;
using System.Linq;
/// <summary>
/// 解锁
/// </summary>
public class SceneLockPanel : PopupBoxBase 
{
	/// <summary>
	/// Raised by OnClickGet after a video unlock. It is static, so its subscribers are shared by
	/// every panel.
	/// </summary>
	public static event ED_Void OnGetFreeCallback;
	/// <summary>
	/// 显示解锁界面
	/// </summary>
	public static void Popup(string _lockKey,Store.StoreType _storeType,string _sceneKey)
	{
		Debug.LogFormat("<color=yellow>_storeType = {0},_lockKey = {1} </color> ", _storeType, _lockKey);
		GameObject lockGo = WJUtils.InstantiatePrefab("UI/Lock/LockLayer", GameObject.Find("UI Root/Screen_Center"));
		lockGo.name = "LockLayer";
		SceneLockPanel lockPanel = lockGo.GetComponent<SceneLockPanel>();
        // These fields are assigned after instantiation but before Start runs, and Start reads
        // them, so they must be filled in here.
        lockPanel.LockKey = _lockKey;
		lockPanel.storeType = _storeType;
		// Template comes from the lock key and scrollTem from the scene key. storeType picks the
		// prices and the purchase check.
		lockPanel.Template = VideoGetFreeTemplate.Tem(_lockKey);
        lockPanel.sceneKey = _sceneKey;
        lockPanel.scrollTem = ScrollItemTemplate.Tem(_sceneKey);
        
		lockPanel.Show( 0f,null,PopupBoxBase.PopupMode.ScaleOutback);
	}
    /// <summary>
    /// Joined with Template.key, this prefix forms both the video key and the PlayerPrefs count
    /// key.
    /// </summary>
    private const string _get_free_key = "_getfreepanel_";
    public VideoGetFreeTemplate Template;

    public string LockKey;

	public Store.StoreType storeType;

    public string sceneKey;

    public ScrollItemTemplate scrollTem;

    //UI 
    protected UIButton mLockBtn;
	protected UILabel mLockPrice;
	protected UISprite mLockOkSprite;

	protected UIButton mGetAllBtn;
	protected UILabel mGetAllLab;
	protected UILabel mGetAllPrice;
	protected UISprite mGetAllOkSprite;

	protected GameObject mGetFree;
	protected GameObject mGetFreeLab;
	protected UISprite mGetFreeOkSprite;
	protected UIButton mConnectBtn;
	protected UILabel mConnectTimes;

	protected UIButton mWatchBtn;
	protected UILabel mWatchTimes;

	protected UIButton mBuyBtn;
	protected UILabel mBuyPrice;
	protected UISprite mBuyOkSprite;

    /// <summary>
    /// Found in Start under the corner anchors. Either may be null, and ButtonActiveSetFalse checks
    /// both.
    /// </summary>
    public GameObject HomeBtnGo;
    public GameObject StoreBtnGo;
    private void Start()
	{
		transform.localPosition = new Vector3( 0f, -384f, 0f );
		mLockBtn = WJUtils.FindComponent<UIButton>( this.gameObject, "Lock" );
		mLockBtn.onClick.Add( new EventDelegate( this, "OnClickLock" ) );
		mLockPrice = WJUtils.FindGameObjectByName( mLockBtn.gameObject, "LockPrice" ).GetComponent<UILabel>();
        // Prices come from the store template's IAP id for this storeType; GetAll uses the entry
        // for all items.
        mLockPrice.text = Common.GetProductPriceByIapId(StoreTemplate.Tem(storeType).IapId);
		mLockOkSprite = WJUtils.FindGameObjectByName( mLockBtn.gameObject, "Ok" ).GetComponent<UISprite>();

        mGetAllBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "GetAll");
        mGetAllBtn.onClick.Add( new EventDelegate( this, "OnClickGetAll" ) );
		mGetAllPrice = WJUtils.FindGameObjectByName( mGetAllBtn.gameObject, "GetAllPrice" ).GetComponent<UILabel>();
        mGetAllPrice.text = Common.GetProductPriceByIapId(StoreTemplate.Tem(Store.StoreType.GetAll).IapId);
        mGetAllOkSprite = WJUtils.FindGameObjectByName( mGetAllBtn.gameObject, "Ok" ).GetComponent<UISprite>();

        mGetFree = WJUtils.FindGameObjectByName(this.gameObject, "GetFree");
        mGetFreeOkSprite = WJUtils.FindGameObjectByName(mGetFree, "Ok").GetComponent<UISprite>();
        mConnectBtn = WJUtils.FindComponent<UIButton>( mGetFree, "Connect" );
		mConnectBtn.onClick.Add( new EventDelegate( this, "OnConnectButton" ) );
		mConnectTimes = WJUtils.FindGameObjectByName( mConnectBtn.gameObject, "Times" ).GetComponent<UILabel>();

        mWatchBtn = WJUtils.FindComponent<UIButton>( mGetFree, "Watch" );
		mWatchBtn.onClick.Add( new EventDelegate( this, "OnClickWatch" ) );
		mWatchTimes = WJUtils.FindGameObjectByName( mWatchBtn.gameObject, "Times" ).GetComponent<UILabel>();

        // The GetFree group has its own Lock button, also routed to OnClickLock, with its own
        // price label.
        mBuyBtn = WJUtils.FindComponent<UIButton>(mGetFree, "Lock");
        mBuyBtn.onClick.Add(new EventDelegate(this, "OnClickLock"));
        mBuyPrice = WJUtils.FindGameObjectByName(mBuyBtn.gameObject, "LockPrice").GetComponent<UILabel>();
        mBuyPrice.text = Common.GetProductPriceByIapId(StoreTemplate.Tem(storeType).IapId);
        mBuyOkSprite = WJUtils.FindGameObjectByName(mBuyBtn.gameObject, "Ok").GetComponent<UISprite>();

        // Popup parents the panel to Screen_Center, so two levels up is UI Root, which holds the
        // corner anchors.
        GameObject topRight = WJUtils.FindGameObjectByName(base.transform.parent.parent.gameObject, "Screen_TopRight");
        GameObject topLeft = WJUtils.FindGameObjectByName(base.transform.parent.parent.gameObject, "Screen_TopLeft");
         HomeBtnGo = WJUtils.FindGameObjectByName(topLeft, "HomeButton");
         StoreBtnGo = WJUtils.FindGameObjectByName(topRight, "StoreButton");
        // Sets the first state at once; both refreshes then repeat every second from one second
        // on, and OnShowGetFree runs once more after 1.5 seconds.
        OnShowGetFree();
		OnRefreshUI();
		OnRefreshScheduleLab();
		InvokeRepeating( "OnRefreshUI", 1f, 1f );
		InvokeRepeating( "OnRefreshScheduleLab", 1f, 1f );

        Invoke("OnShowGetFree", 1.5f);
	}

	private void Destroy()
	{
		// Decrements the shared PopupCount only when mIsShowed is true, so a panel that was never
		// shown leaves the count alone.
		if( mIsShowed == true )
		{
            PopupCount--;
		}
	}

    //显示GetFree
    private void OnShowGetFree()
    {
        // Both values of CanGetFree set the same state: the Lock button shown and the GetFree
        // group hidden.
        if (scrollTem.CanGetFree)
        {
            mLockBtn.gameObject.SetActive(true);
            mGetFree.gameObject.SetActive(false);
        }
        else
        {
            mLockBtn.gameObject.SetActive(true);
            mGetFree.gameObject.SetActive(false);
        }

    }
    private void OnClickGetAll() 
	{
        // Only shows an OK message box; its callback does nothing.
        MessageBox.Popup("请连接网络后免费解锁!", MessageBox.Type.OK, (result) => { },
            "UI/MessageBox");
    }

    //点击内购关闭
    private void OnClickClose() 
	{
        
        Debug.Log("OnClickClose ===================");
       // The scene change is delayed by 1.5 seconds and runs through PBaseScene.
       Invoke("DelayGotoUnlockScene", 1.5f);
    }


    private void DelayGotoUnlockScene()
    {
        GameObject.Find("PBase").GetComponent<PBaseScene>().GotoUnlockScene();
    }


    private void OnClickLock() 
	{
        MessageBox.Popup("请连接网络后免费解锁!", MessageBox.Type.OK, (result) => { },
            "UI/MessageBox");
    }

    private void OnRefreshUI()
    {
        // Only the nine listed store types have a purchase check. Any other storeType stays
        // unpurchased here, which leaves the video flag as its only unlock.
        bool isPurchased = false;
        if (storeType == Store.StoreType.BambooTreat)
        {
            isPurchased = Common.IsBambooTreatPurchased();
        }
        else if (storeType == Store.StoreType.CarWash)
        {
            isPurchased = Common.IsCarWashPurchased();
        }
        else if (storeType == Store.StoreType.ClosetCleanup)
        {
            isPurchased = Common.IsClosetCleanupPurchased();
        }
        else if (storeType == Store.StoreType.ElephantShower)
        {
            isPurchased = Common.IsElephantShowerPurchased();
        }
        else if (storeType == Store.StoreType.FloorBuffer)
        {
            isPurchased = Common.IsFloorBufferPurchased();
        }
        else if (storeType == Store.StoreType.LemonSnack)
        {
            isPurchased = Common.IsLemonSnackPurchased();
        }
        else if (storeType == Store.StoreType.MilkDrink)
        {
            isPurchased = Common.IsMilkDrinkPurchased();
        }
        else if (storeType == Store.StoreType.VacuumCleaner)
        {
            isPurchased = Common.IsVacuumCleanerPurchased();
        }
        else if (storeType == Store.StoreType.WashingMachine)
        {
            isPurchased = Common.IsWashingMachinePurchased();
        }
        Debug.Log("IsUnlock(LockKey) ================= " + IsUnlock(LockKey));
        Debug.Log("isPurchased ================= " + isPurchased);
        //判断是否购买
        if (isPurchased || IsUnlock(LockKey))
        {
            // Stops this repeat before scheduling the exit, so the exit is not scheduled again
            // every second.
            CancelInvoke("OnRefreshUI");
            OnClickClose();
        }

        //判断是否购买
        if (Common.IsInAppPurchased())
        {
            // The all-items purchase also replaces the GetAll price with its OK mark; the
            // single-item branch below leaves GetAll as it is.
            mGetAllPrice.gameObject.SetActive(false);
            mGetAllOkSprite.gameObject.SetActive(true);

            mLockOkSprite.gameObject.SetActive(true);
            mLockPrice.gameObject.SetActive(false);

            mGetFreeOkSprite.gameObject.SetActive(true);
            mBuyOkSprite.gameObject.SetActive(true);
            mConnectTimes.gameObject.SetActive(false);
            mWatchTimes.gameObject.SetActive(false);
            mBuyPrice.gameObject.SetActive(false);

            ButtonActiveSetFalse();
        }
        else if (isPurchased || IsUnlock(LockKey))
        {

            mLockOkSprite.gameObject.SetActive(true);
            mLockPrice.gameObject.SetActive(false);
            mGetFreeOkSprite.gameObject.SetActive(true);
            mBuyOkSprite.gameObject.SetActive(true);
            mConnectTimes.gameObject.SetActive(false);
            mWatchTimes.gameObject.SetActive(false);
            mBuyPrice.gameObject.SetActive(false);
            ButtonActiveSetFalse();
        }
    }

    public void OnRefreshFreeTime()
    {
        // Refreshes at once and restarts the one-second repeat that OnClickWatch cancels.
        OnRefreshScheduleLab();
        CancelInvoke("OnRefreshScheduleLab");
        InvokeRepeating("OnRefreshScheduleLab", 1f, 1f);
    }

    private void OnRefreshScheduleLab()
    {
        int currentTimes = GetVideoTimes();
        int totalTimes = Template.GetFreeTimes;
        // Example: 4 watched against a total of 3 is clamped and shown as 3/3. With a total of 0
        // and a non-negative count, the clamped count is 0, which equals the total, so the panel
        // unlocks on its first refresh.
        currentTimes = Mathf.Min(currentTimes,totalTimes);
        mWatchTimes.text = currentTimes.ToString() + "/" + totalTimes.ToString();
        mConnectTimes.text = currentTimes.ToString() + "/" + totalTimes.ToString();

        if (currentTimes == totalTimes)
        {
            // Reaching the total unlocks the scene; OnClickGet cancels this repeat.
            OnClickGet();
        }
        else if (WJUtils.IsGetFreeRewardVideoReady(false, string.Empty))
        {
            SetActive(mConnectBtn.gameObject,false);
            SetActive(mWatchBtn.gameObject, true);
        }
        else
        {
            SetActive(mWatchBtn.gameObject, false);
            SetActive(mConnectBtn.gameObject, true);
        }
    }

    private void SetActive(GameObject go, bool enable)
    {
        // Changes the active state only when it differs, since the refresh calls this every
        // second.
        if (go.activeSelf != enable)
        {
            go.SetActive(enable);
        }
    }

    private void OnClickWatch()
    {
        Common.PlaySoundEffect("Common:button");
        // The refresh stops while the video plays; OnRefreshFreeTime is the method that restarts
        // it.
        CancelInvoke("OnRefreshScheduleLab");
        // Uses the same composed key that GetVideoTimes reads its count from.
        WJUtils.PlayGetFreeRewardVideo(_get_free_key+Template.key, true, null);
    }

    private void OnClickGet()
    {

        mLockOkSprite.gameObject.SetActive(true);
        mLockPrice.gameObject.SetActive(false);
        mGetFreeOkSprite.gameObject.SetActive(true);
        mBuyOkSprite.gameObject.SetActive(true);
        mConnectTimes.gameObject.SetActive(false);
        mWatchTimes.gameObject.SetActive(false);
        mBuyPrice.gameObject.SetActive(false);
        // Input is disabled before the unlock and the exit, so no further taps reach the panel or
        // the corner buttons.
        ButtonActiveSetFalse();
        Common.PlaySoundEffect("Common:button");
        GetUnlock();
        Common.PlaySoundEffect("P040:yeah");
        CancelInvoke("OnRefreshScheduleLab");
        OnClickClose();
        if (OnGetFreeCallback != null)
        {
            OnGetFreeCallback();
        }
    }

    private void OnConnectButton()
	{
        Common.PlaySoundEffect("Common:button");
			ConnectTips.ShowConnectTips( "Tips_1" );
	}

	private int GetVideoTimes()
	{
		// Returns 0 when the key was never written.
		return PlayerPrefs.GetInt( _get_free_key + Template.key, 0 );
	}

	private void GetUnlock()
	{
		// Writes the flag that IsUnlock reads and saves PlayerPrefs to disk at once.
		PlayerPrefs.SetInt( "VIDEO_" + Template.key + "_GetFree", 1 );
		PlayerPrefs.Save();

        // Also marks the store item for Template.key as purchased, then refreshes the panel.
        WJUtils.SetInAppPurchased(StoreTemplate.Tem(Template.key).IapId, true);
		OnRefreshUI();
	}

    public static bool IsUnlock(string key)
    {
        // The flag counts only while video unlocking is enabled; otherwise every key reads as
        // locked.
        if (Common.IsEnableVideoGetFree())
        {
            return PlayerPrefs.GetInt("VIDEO_" + key + "_GetFree", 0) == 1;
        }
        return false;
    }

    protected void ButtonActiveSetFalse()
    {
        // Expects every panel button to carry a BoxCollider. The Home and Store buttons are
        // disabled through a child named Button, and only when they were found.
        mGetAllBtn.GetComponent<BoxCollider>().enabled = false;
        mLockBtn.GetComponent<BoxCollider>().enabled = false;
        mBuyBtn.GetComponent<BoxCollider>().enabled = false;
        mWatchBtn.GetComponent<BoxCollider>().enabled = false;
        mConnectBtn.GetComponent<BoxCollider>().enabled = false;
        if (HomeBtnGo != null)
        {      
            WJUtils.FindGameObjectByName(HomeBtnGo, "Button").GetComponent<BoxCollider>().enabled = false;
        }
        if (StoreBtnGo != null)
        {
            WJUtils.FindGameObjectByName(StoreBtnGo, "Button").GetComponent<BoxCollider>().enabled = false;
        }

    }
}
