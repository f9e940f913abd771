/*
 * Drives a Unity main menu that keeps one page of allPages active at a time and swings the main
 * camera between a menu pose and a garage pose with iTween. Start hides unwanted buttons, seeds
 * PlayerPrefs unlocks and opens either the level list or the main page, depending on the static
 * fromLevelComplete flag. Each Show method plays a click sound, deactivates every page, activates
 * one by fixed index (0 menu, 1 settings, 2 store, 3 level selection, 4 garage) and, for menu,
 * level and garage pages, reports the page type and saved selected level to AdManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour 
{
	//creating a static variable
	public static MenuManager _instance;
	
	//referencing all the pages
	public GameObject[] allPages;

	//camera position
	public Transform menuCamPos, garageCamPos;
	//whether the menu is opened after completing a level
	public static bool fromLevelComplete;
	//referencing audio manager class
	public AudioManager audioObject;

    void Awake () 
	{
		
	}

	//moving the main cam to main pos
	void MenuCamTween()
	{
		// Move and rotation are two separate tweens with the same 2-second expo ease-out, so
		// position and orientation arrive together at the target transform's world pose.
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", menuCamPos .position.x,"y", menuCamPos .position.y,"z", menuCamPos .position.z,"time", 2,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", menuCamPos .eulerAngles.x,"y", menuCamPos .eulerAngles.y,"z", menuCamPos .eulerAngles.z,"time", 2,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
	}

	void GarageCamTween()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", garageCamPos .position.x,"y", garageCamPos .position.y,"z", garageCamPos .position.z,"time", 2,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.RotateTo(Camera.main.gameObject, iTween.Hash("x", garageCamPos .eulerAngles.x,"y", garageCamPos .eulerAngles.y,"z", garageCamPos .eulerAngles.z,"time", 2,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
	}
	void Start () 
	{
        Debug.Log("MenuManager--Start");
        // Runs before any page is shown, so the hidden buttons never appear even briefly.
        hide();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(audioObject)
		audioObject.PlayMusic(0);

		//unlocking the first level and first vehicle initially
		PlayerPrefs.SetString(GameData.level + 1, "unlocked");
		// Keys are built by concatenating the GameData prefix with an index, so level 1 and car 0
		// are re-marked unlocked on every menu load.
		PlayerPrefs.SetString(GameData.car + 0, "unlocked");
		_instance = this;
		// fromLevelComplete is static, so it survives scene reloads and is read here to return
		// straight to the level list.
		if (fromLevelComplete) 
		{
			ShowLevelSelection();
		}else
		{
			ShowMenu ();
		}
    }

	//hiding all pages
	void HideAllPages()
	{
		// Every element must be assigned, since each one is deactivated before a page is shown.
		for (int i = 0; i < allPages.Length; i++)
		{
			allPages [i].SetActive (false);
		}
	}

	//method showing main page
	public void ShowMenu()
	{
        Debug.Log("hh进入主菜单界面:" + AdManager.instance.currentPageType.ToString());
        audioObject.PlaySound(0);
		HideAllPages ();
		// When AdManager's current page type prints as "Upgrade", the menu call lands on the
		// garage page and camera pose instead of the main page.
		if (AdManager.instance.currentPageType.ToString().Equals("Upgrade"))
		{
			allPages[4].SetActive(true);
			GarageCamTween();
			if(AdManager.instance)
			{
				AdManager .instance.RunActions(AdManager.PageType.Upgrade, PlayerPrefs.GetInt(GameData.selectedLevel), 0);
			}
		}
		else
		{
			allPages [0].SetActive (true);
			MenuCamTween ();
			if (AdManager.instance) 
			{
				AdManager.instance.RunActions(AdManager.PageType.Menu, PlayerPrefs.GetInt(GameData.selectedLevel), 0);
			}
        }
	}

	//method showing settings page
	public void ShowSettings()
	{
		audioObject.PlaySound(0);
		HideAllPages ();
		allPages [1].SetActive (true);
	}

	//method showing store page
	public void ShowStore()
	{
		audioObject.PlaySound(0);
		HideAllPages ();
		Debug.Log("商店返回按钮：" + allPages[2].name);
		allPages [2].SetActive (true);
	}

	//method showing level selection
	public void ShowLevelSelection()
	{

        Debug.Log("into kd 选择等级");
		audioObject.PlaySound(0);
		HideAllPages ();
		allPages [3].SetActive (true);
		audioObject.PlayMusic(0);
		SetLevelNum();
		if (AdManager.instance) 
		{
			AdManager .instance.RunActions(AdManager.PageType.LvlSelection, PlayerPrefs.GetInt(GameData.selectedLevel), 0);
		}
	}

	//method showign vehicle selection page
	public void ShowGarage()
	{
        Debug.Log("into kd 选择车辆");
        audioObject.PlaySound(0);
		HideAllPages ();
		allPages [4].SetActive (true);
		GarageCamTween ();
		if (AdManager.instance) 
		{
			AdManager .instance.RunActions(AdManager.PageType.Upgrade, PlayerPrefs.GetInt(GameData.selectedLevel), 0);
		}

    }

    //method showing leader board
    public void ShowLb()
	{
		AdManager .instance.ShowLeaderBoards();
	}

	//method showing achievements
	public void ShowAch()
	{
		AdManager .instance.ShowAchievements();
	}

	//method showing more games
	public void ShowMoreGames()
	{
		AdManager .instance.ShowMoreGames();
	}

    /// <summary>
    /// 隐藏游戏排行榜等功能按键
    /// </summary>
    void hide()
    {
        //首页 "topStrip" hide 将右上角的金币，飚轮挡起来 permanently
        Debug.Log("去掉[首页]游戏左上角的排名按钮");
        // Scaling to zero hides these objects visually while leaving them active; each Find path
        // must exist under its page or the call that follows fails on a null transform.
        allPages[0].transform.Find("topStrip").localScale = Vector3.zero;
        allPages[0].transform.Find("achBtn").localScale = Vector3.zero;
        allPages[0].transform.Find("lbBtn").localScale = Vector3.zero;
        Debug.Log("去掉[首页]游戏左下角的更多游戏按钮");
        allPages[0].transform.Find("moreGames").localScale = Vector3.zero;
        Debug.Log("去掉[商店页面]多余的三个按钮");
        allPages[2].transform.Find("bg2").localScale = Vector3.zero;
        allPages[2].transform.Find("bg3").localScale = Vector3.zero;
        allPages[2].transform.Find("bg4").localScale = Vector3.zero;


        Debug.Log("去掉[选择等级页面]按钮");
        allPages[3].transform.Find("unlockAllBtn").localScale = Vector3.zero;
        // Here the button is both shrunk and deactivated, so it is also removed from layout and
        // input.
        allPages[3].transform.Find("unlockAllBtn").gameObject.SetActive(false);

        ////手动关锁
        allPages[3].transform.Find("Scroll View/Viewport/Content/lv20/lock").localScale = Vector3.zero;
        allPages[3].transform.Find("Scroll View/Viewport/Content/lv20/lock").gameObject.SetActive(false);


        // Each child of Content is treated as one level entry whose child 0 is the unlock button
        // and child 1 holds its label Text.
        Transform content = allPages[3].transform.Find("Scroll View/Viewport/Content");

        //解锁需要点击电视才能解锁了 [全部解锁，然后隐藏content下子对象的第0个孩子——电视按钮]
        for (int i = 0; i < content.childCount; i++)
        {
            // Hides the unlock button of every entry, so no entry shows one.
            content.GetChild(i).GetChild(0).localScale = Vector3.zero;
            content.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
        //[选择等级] 页面不需要锁定解锁功能

        //移除[选择车辆页面]多余的按钮
        Debug.Log("去掉[选择车辆页面]排名按钮");
        allPages[4].transform.Find("unlockAllBtn").localScale = Vector3.zero;
        allPages[4].transform.Find("unlockAllBtn").gameObject.SetActive(false);
        allPages[4].transform.Find("unlockAllBtn (1)").localScale = Vector3.zero;
        allPages[4].transform.Find("unlockAllBtn (1)").gameObject.SetActive(false);


    }

    /// <summary>
    /// Recursively logs each parent and child name pair, depth-first, down the whole subtree.
    /// </summary>
    void OnShowChild(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Debug.Log("父对象的名字是" + parent.name + "子对象的名字是" + parent.GetChild(i).name);
            OnShowChild(parent.GetChild(i));
        }
    }

    void SetLevelNum()
    {
        Transform content = allPages[3].transform.Find("Scroll View/Viewport/Content");
        for (int i = 0; i < content.childCount; i++)
        {
            // The label follows child order: the first entry (i = 0) gets the suffix 1, the
            // twentieth gets 20, so reordering children renumbers the levels.
            content.GetChild(i).GetChild(1).GetComponent<Text>().text ="等级"+( i+1);
        }
    }


}
