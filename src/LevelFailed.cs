/*
 * When enabled, reports the level-failed page and the selected level to AdManager with a score of
 * 0. Its replay button reloads the game through the Loading scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class LevelFailed : MonoBehaviour
{

	void OnEnable(){
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.LF , PlayerPrefs.GetInt (GameData.selectedLevel) , 0);
		}
	}

	public void ReplayGame(){
		Application.LoadLevel ("Loading");
		Loading.nextlevel = "InGameNew";

	}

}
