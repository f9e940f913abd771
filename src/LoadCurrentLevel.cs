/*
 * A level button: Start marks levels unlocked in PlayerPrefs, and a click stores currentLevel as
 * the selected level and opens the garage.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadCurrentLevel : MonoBehaviour
{
    public int currentLevel;
    public GameObject lockImg;
    public Text lvlNumTxt;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("LoadCurrentLevel Start totalLevels = " + GameData.totalLevels);
        // The inclusive bound writes keys for 0 through totalLevels, totalLevels + 1 keys in all.
        for (int i = 0; i <= GameData.totalLevels; i++)
        {
            PlayerPrefs.SetString(GameData.level + i, "unlocked");
        }
    }

    void OnEnable()
    {
    }

    public void LoadBikeSelection()
    {
        // Click handler
        Debug.Log("LoadCurrentLevel LoadBikeSelection currentLevel = " + currentLevel);
        GameData.SetSelectedLevel(currentLevel);
        MenuManager._instance.ShowGarage();
    }
}
