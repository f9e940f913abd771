/*
 * Pays out a finished level on Start: the score is the selected level × 200, so level 3 gives 600.
 * That score is added to totalMoney and totalScore and saved for that level, and the next level is
 * unlocked. OnEnable reports the level-complete page to AdManager, and the buttons leave through
 * the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class LevelComplete : MonoBehaviour
{
    public Text lvlScoreTxt, totalScoreTxt,coinsTxt;

    int levelScore;

    // Use this for initialization
    void Start()
    {
        Debug.Log("into kd add LevelComplete Start");
        levelScore = PlayerPrefs.GetInt(GameData.selectedLevel) * 200;
        // Unlocks level n+1 by writing "unlocked" under GameData.level + (n+1).
        PlayerPrefs.SetString(GameData.level + (PlayerPrefs.GetInt(GameData.selectedLevel) + 1), "unlocked");
        PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt(GameData.totalMoney) + levelScore);
        PlayerPrefs.SetInt (GameData.levelscore+PlayerPrefs.GetInt(GameData.selectedLevel), levelScore);
		PlayerPrefs.SetInt (GameData.totalScore, PlayerPrefs.GetInt (GameData.totalScore) + levelScore);

		lvlScoreTxt.text = levelScore.ToString();
		totalScoreTxt.text = PlayerPrefs.GetInt(GameData.totalScore).ToString();
        coinsTxt.text = PlayerPrefs.GetInt(GameData.totalMoney).ToString();

		// Overwritten with the selected level each time, not kept as a maximum.
		PlayerPrefs.SetInt (GameData.totalUnlockedLevels, GameData.GetSelectedLevel ());
	}
	/// <summary>
	/// On first activation, OnEnable runs before Start, so AdManager gets totalScore before this
	/// level's score is added.
	/// </summary>
	void OnEnable(){
		if (AdManager.instance) {
			print ("call add in level " + PlayerPrefs.GetInt (GameData.selectedLevel));
				AdManager.instance.RunActions (AdManager.PageType.LC , PlayerPrefs.GetInt (GameData.selectedLevel) , PlayerPrefs.GetInt(GameData.totalScore , 0));
		}
	}

	public void ReplayGame(){
		Application.LoadLevel ("Loading");
		Loading.nextlevel = "InGameNew";

	}

	public void ContinueGame(){
		MenuManager.fromLevelComplete = true;
		Application.LoadLevel ("Loading");
		Loading.nextlevel = "Menu";

	}
}
