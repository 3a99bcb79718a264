/*
 * Drives one entry in a store panel: the GameObject's name is the key into StoreTemplate, which
 * supplies the icon, IAP id and unlock key. Start registers the item with the enclosing Store,
 * finds its icon, price, purchased badge and buy button among its children by name, and may spawn
 * a free-unlock button. A buy click starts an in-app purchase, and the callback hands the result
 * to the Store. The DirtyObject refresh hook OnDoRefresh switches between the purchased badge and
 * the buy button with price; it uses fields set in Start, so it depends on Start having run first.
 */
using UnityEngine;

public class StoreItem : DirtyObject
{
    protected UISprite mBackground;
    protected UILabel mPrice;
    protected UISprite mPurchased;

    protected UIButton mBuyButotn;
    protected UILabel mBuyLabel;
    protected GameObject mGetFree;

    public Store TargetStore;

    #region 基类

    void Start()
    {
        // A Store must exist among the ancestors, or TargetStore is null and the next line throws;
        // adding the item to StoreItems lets the store reach every registered item.
        TargetStore = NGUITools.FindInParents<Store>(gameObject);
        TargetStore.StoreItems.Add(this);
        mBackground = WJUtils.FindGameObjectByName(gameObject, "icon").GetComponent<UISprite>();
        mPurchased = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Purchased").GetComponent<UISprite>();

        mBuyButotn = WJUtils.FindGameObjectByName(gameObject, "buy").GetComponent<UIButton>();
        mBuyButotn.onClick.Add(new EventDelegate(this, "OnClickBuy"));
        mBuyLabel = WJUtils.FindGameObjectByName(mBuyButotn.gameObject, "buyLabel").GetComponent<UILabel>();

        // For "GetAll" the price label is searched only under the buy button; other items search
        // their whole hierarchy.
        if (gameObject.name == "GetAll")
        {
            mPrice = WJUtils.FindGameObjectByNameInAllChildren(mBuyButotn.gameObject, "Price").GetComponent<UILabel>();
        }
        else
        {
            mPrice = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Price").GetComponent<UILabel>();
        }
        mBuyLabel.text = StringsTemplate.Tem("Store_buy").text;

        // GetAll and NoAds never get a free button: this line excludes them by object name, and
        // IsShowGetFree excludes them again by template key.
        if(gameObject.name != "GetAll" && gameObject.name != "NoAds"
            && IsShowGetFree()
            )
        {
            GetFreeButton.GenCreate(gameObject,gameObject.name);
        }

        // May be null when no GetFree child exists, which is why OnDoRefresh checks it before
        // toggling.
        mGetFree = WJUtils.FindGameObjectByName(gameObject, "GetFree");
        Debug.Log("IsShowGetFree() =============== " + IsShowGetFree());
    }

    protected void OnClickBuy()
    {
        Common.PlaySoundEffect("Common:button");
        // The object's name must match a StoreTemplate entry, because it supplies the IAP id
        // passed to the purchase call.
        string itemString = gameObject.name;
        StoreTemplate tem = StoreTemplate.Tem(itemString);
        WJUtils.InAppPurchase(Store.PURCHASED_TAG, tem.IapId, (int callbackTag, string callbackValue) => 
        {
            // Each listed name plays the same cheer sound and any other name plays none; whatever
            // the name, the tag and value go on to the Store.
            string itemSting = gameObject.name;
            if (itemSting == "GetAll")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "NoAds")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "WashingMachine")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "ClosetCleanup")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "CarWash")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "Diaper")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "LemonSnack")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "BambooTreat")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "FloorBuffer")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "ElephantShower")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "VacuumCleaner")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            else if (itemSting == "MilkDrink")
            {
                Common.PlaySoundEffect("P040:yeah");
            }
            TargetStore.OnNotifyIapCallback(callbackTag, callbackValue);
        });
    }

    protected override void OnDoRefresh()
    {
        base.OnDoRefresh();
        string itemSting = gameObject.name;
        StoreTemplate tem = StoreTemplate.Tem(itemSting);

        mBackground.spriteName = tem.Icon;

        // Stays false for a key not listed below, so an unknown item logs an error and is shown as
        // buyable.
        bool isPurchased = false;

        if(tem.key == "GetAll")
        {
            Debug.Log("GetAll");
            isPurchased = Common.IsInAppPurchased();
        }
        else if(tem.key == "NoAds")
        {
            isPurchased = Common.IsAdsRemoved();
        }
        else if (tem.key == "WashingMachine")
        {
            isPurchased = Common.IsWashingMachinePurchased();
        }
        else if (tem.key == "ClosetCleanup")
        {
            isPurchased = Common.IsClosetCleanupPurchased();
        }
        else if (tem.key == "CarWash")
        {
            isPurchased = Common.IsCarWashPurchased();
        }
        else if (tem.key == "LemonSnack")
        {
            isPurchased = Common.IsLemonSnackPurchased();
        }
        else if (tem.key == "BambooTreat")
        {
            isPurchased = Common.IsBambooTreatPurchased();
        }
        else if (tem.key == "FloorBuffer")
        {
            isPurchased = Common.IsFloorBufferPurchased();
        }
        else if (tem.key == "ElephantShower")
        {
            isPurchased = Common.IsElephantShowerPurchased();
        }
        else if (tem.key == "VacuumCleaner")
        {
            isPurchased = Common.IsVacuumCleanerPurchased();
        }
        else if (tem.key == "MilkDrink")
        {
            isPurchased = Common.IsMilkDrinkPurchased();
        }
        else
        {
            Debug.LogError("商店项名字错误，不是一个商店项！！！");
        }
        // An item counts as owned if it was bought or if SceneLockPanel reports its key as
        // unlocked.
        bool unlocking = SceneLockPanel.IsUnlock(tem.key);

        if (isPurchased || unlocking)
        {
            // Disabling the collider as well as hiding the button keeps the hidden button from
            // taking clicks.
            mBuyButotn.GetComponent<Collider>().enabled = false;
            mPurchased.gameObject.SetActive(true);
            if(mGetFree != null)
            {
                mGetFree.gameObject.SetActive(false);
            }
            mBuyButotn.gameObject.SetActive(false);
            mPrice.gameObject.SetActive(false);
        }
        else
        {
            mBuyButotn.GetComponent<Collider>().enabled = true;
            mPurchased.gameObject.SetActive(false);
            mPrice.gameObject.SetActive(true);
            mBuyButotn.gameObject.SetActive(true);

            // The price text is read again from the IAP id on each refresh rather than kept from
            // Start.
            mPrice.text = Common.GetProductPriceByIapId(tem.IapId);
            if (mGetFree != null)
            {
                mGetFree.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns true only for keys other than GetAll and NoAds that have a VideoGetFreeTemplate
    /// entry and whose matching scroll item has CanGetFree set. The scroll item key takes the icon
    /// name's text between its first and second 'p' and prefixes "Icon_P"; for icon "p12", Split
    /// gives ["", "12"] and the key is "Icon_P12". An icon without a 'p' makes index 1 throw.
    /// </summary>
    bool IsShowGetFree()
    {
        string itemStr = gameObject.name;
        string lockKey = StoreTemplate.Tem(itemStr).key;
        Debug.Log("<color=yellow> lockKey ========================  </color>" + lockKey);
        if(lockKey != "GetAll" && lockKey != "NoAds")
        {
            Debug.Log("CanGetFree ====== " + ScrollItemTemplate.Tem("Icon_P"+StoreTemplate.Tem(gameObject.name).Icon.Split('p')[1]).CanGetFree);

            if(VideoGetFreeTemplate.Tem(lockKey) != null
                && ScrollItemTemplate.Tem("Icon_P" + StoreTemplate.Tem(gameObject.name).Icon.Split('p')[1]).CanGetFree)
            {
                return true;
            }
        }
        return false;
    #endregion


    }
}
