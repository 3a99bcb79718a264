/*
 * Grants coins to the saved progress at once, then flies a few coin sprites from a start point to
 * the GoldBox. The callback runs once the last sprite lands.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 金币奖励特效: 立即加金币, 再让几枚金币从起点飞向金币框.
/// </summary>
public class GameEndEffect : MonoBehaviour
{
    private const int MAX_COINS = 5;
    private const float FLY_TIME = 0.6f;
    private const float COIN_DELAY = 0.1f;

    public void CreateGold(GameObject coinManager, Vector3 from, int count, ED_Void callback)
    {
        // Coins are credited before any animation, so the new total is saved even if the sprites
        // never finish.
        GameProgressDate.Instance.ChangeCoins(count);

        GameObject parent = coinManager != null ? coinManager : gameObject;
        if (!parent.activeSelf)
        {
            parent.SetActive(true);
        }
        GameObject goldBox = GameObject.Find("UI Root/Screen_Top/GoldBox");
        // The GoldBox world position is turned into the parent's local space because the coins
        // move with DOLocalMove.
        Vector3 to = parent.transform.InverseTransformPoint(goldBox.transform.position);

        // At least one and at most MAX_COINS sprites: a count of 0 or less still flies 1, and 12
        // flies 5.
        int coins = Mathf.Clamp(count, 1, MAX_COINS);
        int landed = 0;
        for (int i = 0; i < coins; i++)
        {
            GameObject coin = new GameObject("coin");
            coin.transform.SetParent(parent.transform, false);
            coin.AddComponent<UISprite>().spriteName = "coin";
            coin.transform.localPosition = from;
            coin.transform.DOLocalMove(to, FLY_TIME).SetDelay(i * COIN_DELAY).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(coin);
                // landed is shared by all the completion closures; the callback fires when it
                // reaches coins, after the last staggered coin, at (coins - 1) * 0.1 + 0.6
                // seconds.
                landed++;
                if (landed == coins && callback != null)
                {
                    callback();
                }
            });
        }
    }
}
