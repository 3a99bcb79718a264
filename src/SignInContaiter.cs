/*
 * Holds the parsed sign-in record and drives the seven-day board. mSignInfo parses the stored
 * string once and keeps it in a static field until this component is destroyed. InitSignDays fills
 * each day slot and marks the slots already collected and today's slot. SignToday then arms
 * today's slot and the finger tip. OnButtonClicked grants coins on its first call only, saves
 * through P050Scene.ChangeDays, and raises onButtonClick 3 seconds later.
 */
using System;
using UnityEngine;

public class SignInfo
{
    public DateTime mTime;
    public int mSignTimes;

    public SignInfo(DateTime time, int times)
    {
        mTime = time;
        mSignTimes = times;
    }
}

public class SignInContaiter : MonoBehaviour {

    public delegate void OnButtonClick(); 
    public OnButtonClick onButtonClick;

    /// <summary>
    /// Shared by both collect buttons and today's slot button; only the first click through any of
    /// them gets past the check in OnButtonClicked.
    /// </summary>
    int buttonClickCount = 0;

    private static SignInfo _mSignInfo;
    public static SignInfo mSignInfo
    {
        get
        {
            if (_mSignInfo == null)
            {
                string[] infos = GameProgressDate.Instance.GetSignInfo().Split('_');
                string[] dayInfo = infos[0].Split('/');
                int times = int.Parse(infos[1]);
                int year = int.Parse(dayInfo[0]);
                int month = int.Parse(dayInfo[1]);
                int day = int.Parse(dayInfo[2]);
                DateTime dateTime = new DateTime(year, month, day);

                // 1970 means nothing has been signed yet, so the count is 0.
                if (year == 1970)
                {
                    _mSignInfo = new SignInfo(dateTime, 0);
                }
                else
                {
                    // The stored count survives only when the stored date is exactly yesterday. A
                    // date two days back, or today itself, gives 0; for example, a saved count of
                    // 4 from two days ago reads as 0.
                    bool b_continue = dateTime.AddDays(1) == DateTime.Today;
                    _mSignInfo = new SignInfo(dateTime, b_continue ? times : 0);
                }
            }

            return _mSignInfo;
        }
    }

    private void OnDestroy()
    {
        // Clearing the static cache makes the next access parse the stored string again, which
        // then reflects what ChangeDays saved.
        _mSignInfo = null;
    }

    private GameObject mTodaySign;

    public void InitSignDays()
    {
        string days = string.Empty;
		// Reads the raw stored count directly, without the yesterday check that mSignInfo applies.
		string[] infos = GameProgressDate.Instance.GetSignInfo().Split('_');
		int times = int.Parse(infos[1]);
        Debug.Log("days    ============== " + times);
        for (int i = 0; i < 7; i++)
        {
			// Slots are named "day_00" to "day_06"; the part after the underscore gives the index,
			// so "day_03" yields 3.
			Transform daysContaier = transform.Find("day_0"+i);
			string[] nameParts = daysContaier.name.Split('_');
            int index = int.Parse(nameParts[1]);

            foreach(Transform child in daysContaier)
            {
                if(child.Find("coinLabel") != null)
                {
					// Lookup keys are one-based: index 3 reads reward "Coin_04" and day label
					// "P040_day4".
					child.Find("coinLabel").GetComponent<UILabel>().text = days + SignRewardsTemplate.Tem("Coin_0"+(index+1)).Number;
					child.Find("dayLabel").GetComponent<UILabel>().text = StringsTemplate.Tem("P040_day"+(i+1)).text;
                }
            }
			daysContaier.Find("Signed_Normal").gameObject.SetActive(true);
			
			// Slots below the count show as signed, and the slot at the count becomes today's. For
			// example, a count of 2 marks days 0 and 1 signed and day 2 as today. A count of 7 or
			// more marks no today slot, and SignToday is not called.
			if (i < times)
            {
				daysContaier.Find("Signed_Yes").gameObject.SetActive(true);
            }
			else if (times < 7 && i == times)
            {
                Debug.Log("<color=yellow> i      </color>   " + i + "    days    " + times);
                mTodaySign = daysContaier.gameObject;
                WJUtils.FindGameObjectByName(mTodaySign.gameObject,"Signed_Today").SetActive(true);
                mTodaySign.transform.Find("Signed_Normal").gameObject.SetActive(false);
                SignToday();
            }
        }
    }

    protected void SignToday()
    {
        GameObject tip = WJUtils.FindGameObjectByName(transform.parent.gameObject,"FingerTip");
        UIButton mClickButton = WJUtils.FindGameObjectByName(mTodaySign.gameObject,"Signed_Today").GetComponent<UIButton>();
        // The slot's UIButton is disabled even though a click handler is added to it below.
        mClickButton.enabled = false;
        
        GameObject others = WJUtils.FindGameObjectByName(transform.parent.gameObject,"Others");
        GameObject mGetFreeGo = WJUtils.FindGameObjectByName(others,"button_collect_double");
        // Points the finger tip at the doubled-reward button rather than at today's slot.
        tip.transform.position = mGetFreeGo.transform.position;
        tip.GetComponent<FingerTip>().EnableTip = true;

        mClickButton.onClick.Add(new EventDelegate(()=>{
            mClickButton.gameObject.SetActive(false);
            OnButtonClicked();
            Common.PlaySoundEffect("Common:button");
        }));
    }

    public void OnButtonClicked(bool isGetFree = false)
    {
         WJUtils.FindGameObjectByName(transform.parent.gameObject,"FingerTip").GetComponent<FingerTip>().EnableTip = false;
         // The count rises before the check, so only the first call goes past it and later calls
         // just hide the tip.
         buttonClickCount ++;
         if(buttonClickCount >= 2)
         {
            return;
         }
        Common.PlaySoundEffect("P040:yeah");
        // Saves the new date and streak before any reward effects play.
        P050Scene.ChangeDays();
		GameEndEffect mGameEnd = WJUtils.FindGameObjectByName(transform.parent.gameObject,"GameEndEffect").GetComponent<GameEndEffect>();
		GameObject others = WJUtils.FindGameObjectByName(transform.parent.gameObject,"Others");
		GameObject mCollect = WJUtils.FindGameObjectByName(others,"button_collect");
        mCollect.GetComponent<BoxCollider>().enabled = false; 
		GameObject mGetFreeGo = WJUtils.FindGameObjectByName(others,"button_collect_double");
        mGetFreeGo.GetComponent<BoxCollider>().enabled = false; 
		// The home button is disabled so the scene cannot be left while coins are being granted;
		// the scene change comes from onButtonClick.
		GameObject homeButton = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"),"HomeButton");
        if(homeButton != null)
        {
			homeButton.GetComponentInChildren<UIButton>().enabled = false;
        }
       
        if(isGetFree == false)
        {
			WJUtils.FindGameObjectByName(mCollect,"FiveStarPs").GetComponent<ParticleSystem>().Play();
        }
        else
        {
			WJUtils.FindGameObjectByName(mGetFreeGo,"FiveStarPs").GetComponent<ParticleSystem>().Play();
        }
      
        Debug.Log("mTodaySign.name  = " + mTodaySign.name);
        // Takes today's index from the slot name, such as 2 from "day_02". GetChild(index) then
        // expects child order to match day numbers.
        string[] nameParts = mTodaySign.name.Split('_');
        int index = int.Parse(nameParts[1]);
        Debug.Log("transform.GetChild(index).localPosition ================ " + transform.GetChild(index).localPosition);
        // The coin amount is the day's "Coin_0n" reward, doubled when the reward came through the
        // video.
        mGameEnd.CreateGold(WJUtils.FindGameObjectByName(transform.parent.gameObject,"CoinManager"), transform.GetChild(index).localPosition, isGetFree == false ? SignRewardsTemplate.Tem("Coin_0"+(index+1)).Number : SignRewardsTemplate.Tem("Coin_0"+(index+1)).Number*2, null);

		mTodaySign.transform.Find("Signed_Normal").gameObject.SetActive(true);
		mTodaySign.transform.Find("Signed_Yes").gameObject.SetActive(true);
		mTodaySign.transform.Find("Signed_Today").gameObject.SetActive(false);
        // Invoke calls the method by name after 3 seconds, giving the coin effect time to play
        // before the callback runs.
        this.Invoke("DelayButtonClick",3);
    }

    protected void DelayButtonClick()
    {
        // Raises the callback P040Scene subscribed in Initialize, which moves to P051.
        onButtonClick();
    }
}
