/*
 * After a 0.1 s delay, slides this content along x by the number of unlocked levels from
 * PlayerPrefs.
 */
using UnityEngine;

public class LevelSelectionContentPos : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        print(GameData.GetSelectedLevel());
        Invoke("SetPose", 0.1f);
    }

    void SetPose()
    {
        print("selected level "+ GameData.GetSelectedLevel());
        // Example: 3 unlocked levels gives x = -1050; y and z stay unchanged.
        this.gameObject.transform.localPosition = new Vector3((PlayerPrefs.GetInt(GameData.totalUnlockedLevels) * -350), transform.localPosition.y, transform.localPosition.z);
    }
}
