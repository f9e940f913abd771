/*
 * Calls the reward callbacks directly and checks coins, the NoAds flag, unlocked levels and cars,
 * and the reward popup. Progress packs these into one string, so each purchase's whole effect is
 * checked in one comparison.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The callbacks are called here as the ad plugin and the store would call them.
public class RewardTests
{
    /// <summary>
    /// Counts the saved keys, prefix plus index from 0 to count - 1, whose value is "unlocked".
    /// </summary>
    static int Unlocked(string prefix, int count)
    {
        return Enumerable.Range(0, count).Count(i => PlayerPrefs.GetString(prefix + i) == "unlocked");
    }

    static string Progress()
    {
        // Reads as coins, NoAds, unlocked levels out of 21 and unlocked cars out of 15; "0 true 20
        // 1" means no coins, ads removed, 20 levels and 1 car.
        return Play.Coins() + " " + PlayerPrefs.GetString("NoAds") + " " + Unlocked(GameData.level, 21) + " " + Unlocked(GameData.car, 15);
    }

    [Fact]
    public void AWatchedVideoGivesItsReward()
    {
        Play.Start();
        AdManager.instance.VideoRewardType = AdManager.RewardType.Coins;
        AdManager.instance.VideoRewardCoins = 500;
        // An unwatched video gives nothing and no popup; a watched one adds 500, shows the popup
        // and writes 500 into coinsTxt.
        CallbacksController.instance.VideoRewardCallback(false);
        Assert.Equal(0, Play.Coins());
        Assert.False(Play.Shown("popUp"));
        CallbacksController.instance.VideoRewardCallback(true);
        Assert.Equal(500, Play.Coins());
        Assert.True(Play.Shown("popUp"));
        Assert.Equal("500", Play.Get<Text>("coinsTxt").text);

        AdManager.instance.VideoRewardType = AdManager.RewardType.DoubleCoins;
        // Double coins and resume rewards only log their messages, so the balance stays at 500.
        Assert.Contains("Give Double coins", Play.Log(() => CallbacksController.instance.VideoRewardCallback(true)));
        AdManager.instance.VideoRewardType = AdManager.RewardType.Resume;
        Assert.Contains("Resume Game play", Play.Log(() => CallbacksController.instance.VideoRewardCallback(true)));
        Assert.Equal(500, Play.Coins());
    }

    [Fact]
    public void AddCoinsOpensThePopUpButForWatchVideoAgainAndDoubleCoins()
    {
        Play.Start();
        // These two reward types add coins without the popup, giving 300 in total.
        CallbacksController.instance.AddCoins(100, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.WatchVideoAgain);
        CallbacksController.instance.AddCoins(200, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.DoubleCoins);
        Assert.Equal(300, Play.Coins());
        Assert.False(Play.Shown("popUp"));
        // Resume adds 50 to reach 350, and coinsTxt shows the amount added, not the balance.
        CallbacksController.instance.AddCoins(50, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.Resume);
        Assert.Equal(350, Play.Coins());
        Assert.Equal("50", Play.Get<Text>("coinsTxt").text);
    }

    [Fact]
    public void CoinPacksAddTheirCoinsAndRemoveAds()
    {
        Play.Start();
        int[] coins = { 3000, 10000, 20000, 50000 };
        for (int i = 0; i < coins.Length; i++)
        {
            // NoAds is reset each round, so every pack must set it to true itself.
            PlayerPrefs.SetString("NoAds", "false");
            int before = Play.Coins();
            CallbacksController.instance.InAppCallBacks(InAppController.instance.ConsumableProducts[i]);
            Assert.Equal(before + coins[i], Play.Coins());
            Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
        }
    }

    [Fact]
    public void UnlockPurchasesUnlockLevelsOrBikes()
    {
        Play.Start();
        string[] ids = InAppController.instance.NonConsumableProducts;
        // Each product runs on a fresh Start, so each expected string holds that product's effect
        // alone.
        string[] expected = { "0 true 20 1", "0  1 15", "0 true 21 1", "0  1 15", "0  1 1" };
        for (int i = 0; i < ids.Length; i++)
        {
            Play.Start();
            CallbacksController.instance.InAppCallBacks(ids[i]);
            Assert.Equal(expected[i], Progress());
        }
        // An unknown product id changes nothing: the fresh state "0  1 1" from the last product
        // stays.
        CallbacksController.instance.InAppCallBacks("coins_999999");
        Assert.Equal("0  1 1", Progress());
    }

    [Fact]
    public void GameDataUnlocksAndLocksEverything()
    {
        // This test works on PlayerPrefs alone, with no game started.
        PlayerPrefs.DeleteAll();
        GameData.UnlockAllLevels();
        Assert.Equal(21, Unlocked(GameData.level, 21));
        GameData.LockAllLevels();
        // Locking leaves only level 1 unlocked and writes "locked" for level 0.
        Assert.Equal(new[] { 1 }, Enumerable.Range(0, 21).Where(i => PlayerPrefs.GetString(GameData.level + i) == "unlocked"));
        Assert.Equal("locked", PlayerPrefs.GetString(GameData.level + 0));
        GameData.UnlockAllCars();
        Assert.Equal(15, Unlocked(GameData.car, 15));
    }
}
