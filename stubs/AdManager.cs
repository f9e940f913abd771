// Stand-in for the ads and game-services plugin: it shows no ad and plays no video, and the game
// services are not available.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public enum RewardType { Coins, DoubleCoins, Resume, WatchVideoAgain }
    public enum RewardDescType { WatchVideo }
    public enum PageType { Menu, LvlSelection, Upgrade, LC, LF }

    public static AdManager instance;
    public RewardType VideoRewardType;
    public int VideoRewardCoins;
    public PageType currentPageType;
    //the answer a reward video gives its callback
    public bool videoWatched = true;

    void Awake()
    {
        instance = this;
    }

    public void RunActions(PageType pageType, int level, int score)
    {
        Debug.Log("AdManager RunActions " + pageType + " level " + level + " score " + score + ": no ad");
        currentPageType = pageType;
    }

    public void ShowRewardVideoWithCallback(Action<bool> callback)
    {
        Debug.Log("AdManager reward video: none plays, watched = " + videoWatched);
        callback(videoWatched);
    }

    public void ShowLeaderBoards()
    {
        Debug.Log("AdManager: leaderboards are not available");
    }

    public void ShowAchievements()
    {
        Debug.Log("AdManager: achievements are not available");
    }

    public void ShowMoreGames()
    {
        Debug.Log("AdManager: more games is not available");
    }
}
