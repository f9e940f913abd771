/*
 * Turns finished rewarded videos and completed store purchases into saved player progress in
 * PlayerPrefs. Awake publishes the component through a static instance so other code can reach it.
 * AdManager supplies the reward type and coin amount read after a video. InAppController supplies
 * the product ID arrays that purchases are matched against. Coin totals live under one stored
 * money key, which AddCoins updates before optionally showing a popup.
 */
using Facebook.Unity;
using UnityEngine;

public class CallbacksController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until this component has woken, and the last instance to
    /// wake replaces any earlier one.
    /// </summary>
    public static CallbacksController instance;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Nothing happens unless isRewarded is true. Only the Coins type grants anything, calling
    /// AddCoins with the default WatchVideo description and Coins type, so the popup opens;
    /// DoubleCoins and Resume only log.
    /// </summary>
    public void VideoRewardCallback(bool isRewarded)
    {
        if (isRewarded)
        {
            switch (AdManager.instance.VideoRewardType)
            {
                case AdManager.RewardType.Coins:
                    Debug.Log("------ Give coins as reward");
                    AddCoins(AdManager.instance.VideoRewardCoins);
                    break;
                case AdManager.RewardType.DoubleCoins:
                    Debug.Log("----- Give Double coins as reward");
                    break;
                case AdManager.RewardType.Resume:
                    Debug.Log("----- Resume Game play");
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// The consumable and non-consumable checks are two separate if chains, so every ID is tested
    /// against both arrays. An ID matching nothing reads four consumable and five non-consumable
    /// entries, so the arrays need at least that many.
    /// </summary>
    public void InAppCallBacks(string productID)
    {
        if (string.Equals(productID, InAppController.instance.ConsumableProducts[0],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);

            // PlayerPrefs.GetInt yields 0 for a missing key, so a first purchase stores 3000; an
            // existing 500 becomes 3500.
            PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt(GameData.totalMoney) + 3000);
            PlayerPrefs.SetString("NoAds", "true");
        }
        //Second inapp
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[1],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt("totalMoney") + 10000);
            PlayerPrefs.SetString("NoAds", "true");
        }
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[2],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt(GameData.totalMoney) + 20000);
            PlayerPrefs.SetString("NoAds", "true");
        }
        else if (string.Equals(productID, InAppController.instance.ConsumableProducts[3],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt(GameData.totalMoney) + 50000);
            PlayerPrefs.SetString("NoAds", "true");
        }
        //NONconsumable
        if (string.Equals(productID, InAppController.instance.NonConsumableProducts[0],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetString("NoAds", "true");
            // Unlocks 20 level keys, indices 0 to 19.
            for (int i = 0; i < 20; i++)
            {
                PlayerPrefs.SetString(GameData.level + i, "unlocked");
            }
        }
        //Second inapp
        else if (string.Equals(productID, InAppController.instance.NonConsumableProducts[1],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            // Unlocks 15 car keys, indices 0 to 14, and leaves the NoAds flag untouched.
            for (int i = 0; i < 15; i++)
            {
                PlayerPrefs.SetString(GameData.car + i, "unlocked");
            }

        }
        else if (string.Equals(productID, InAppController.instance.NonConsumableProducts[2],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);

            PlayerPrefs.SetString("NoAds", "true");
            // The loop runs with i <= 20, so it unlocks 21 keys, indices 0 to 20.
            for (int i = 0; i <= 20; i++)
            {
                PlayerPrefs.SetString(GameData.level + i, "unlocked");
            }

        }
        else if (string.Equals(productID, InAppController.instance.NonConsumableProducts[3],
       System.StringComparison.Ordinal))
        {
            Debug.Log("Purchase Success product ID=" + productID);
            Debug.Log("Purchase Success product ID=" + productID);
            for (int i = 0; i < 15; i++)
            {
                PlayerPrefs.SetString(GameData.car + i, "unlocked");
            }
        }
        else if (string.Equals(productID, InAppController.instance.NonConsumableProducts[4],
       System.StringComparison.Ordinal))
        {
            // Only logs, with no stored change.
            Debug.Log("Purchase Success product ID=" + productID);
        }
    }

    /// <summary>
    /// Adds coins to the stored total, for example 1000 plus 50 gives 1050. The popup is skipped
    /// for WatchVideoAgain and DoubleCoins reward types.
    /// </summary>
    public void AddCoins(int coins,AdManager.RewardDescType rewardDescType=AdManager.RewardDescType.WatchVideo,AdManager.RewardType rewardType= AdManager.RewardType.Coins)
    {
        PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt(GameData.totalMoney) + coins);
        if (rewardType != AdManager.RewardType.WatchVideoAgain && rewardType != AdManager.RewardType.DoubleCoins) { 
            CoinsAddedPopUp.instance.Open(coins,rewardDescType);
        }
    }
}
