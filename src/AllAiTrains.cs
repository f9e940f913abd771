/*
 * Enables one AI train per level: Start maps the level saved in GameData to an index in
 * allAiTrains, activates that entry, keeps it in currentTrain and exposes the component through
 * _instance.
 */
using UnityEngine;

public class AllAiTrains : MonoBehaviour
{

    public GameObject miniCam;
    public GameObject radarArrow;
    public GameObject[] allAiTrains;
    public GameObject currentTrain;
    public static AllAiTrains _instance;
    private int currentAiTrainNum;

    // Use this for initialization
    void Start()
    {

        // Levels 1, 3, 4 and 7 give index 1; levels 2, 5 and 8 give 2; level 6 and 9 upward give
        // 3; any other value keeps 0.
        if ((GameData.GetSelectedLevel() == 1) || (GameData.GetSelectedLevel() == 4) || (GameData.GetSelectedLevel() == 7))
        {
            currentAiTrainNum = 1;

        }

        if ((GameData.GetSelectedLevel() == 2) || (GameData.GetSelectedLevel() == 5) || (GameData.GetSelectedLevel() == 8))
        {
            currentAiTrainNum = 2;


        }
        if (GameData.GetSelectedLevel() == 3)
        {
            currentAiTrainNum = 1;

        }

        if (GameData.GetSelectedLevel() == 6)
        {
            currentAiTrainNum = 3;


        }
        if (GameData.GetSelectedLevel() >= 9)
        {
            currentAiTrainNum = 3;


        }

        _instance = this;


        allAiTrains[currentAiTrainNum].SetActive(true);
        currentTrain = allAiTrains[currentAiTrainNum].gameObject;
    }
    void LateUpdate()
    {
    }

}
