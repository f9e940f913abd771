/*
 * Runs one race scene: Awake turns on the chosen bike and level from the 1-based GameData
 * selections, and Start caches that bike's BikeControl, which popups and finish handling switch on
 * and off. CheckFinish reads finishedPlayer, freezes play, points the SmoothFollow camera at the
 * winner and, two seconds later, invokes ShowLevelFailed or ShowLevelComplete to show the result
 * page. isLevelFailed and isLevelComplete are shared guards, so the first outcome shown blocks the
 * other. Time.timeScale and AudioListener.volume are global: help and pause set them to 0, and the
 * resume and exit paths restore timeScale to 1 and reapply the music setting. firstPlayer holds
 * the current leader for the overtake banners.
 */
using UnityEngine;
using UnityEngine.UI;



public class GameManager : MonoBehaviour
{


    public Transform target;
    /// <summary>
    /// Assigned only in Start, so this object does not set it until after every Awake in the scene
    /// has run.
    /// </summary>
    public static GameManager _instance;

    public GameObject fadePanel,watchVideoPopUp,helpImage;

    public GameObject[] allLevels , allBikes;
    BikeControl bikeScript;

    public GameObject mainCamera;
	/// <summary>
	/// Compared in lower case ("train", "bike"), unlike firstPlayer, which uses "Train" and "Bike".
	/// </summary>
	[HideInInspector] public string finishedPlayer;
    public GameObject controls,miniCam;

    public AudioManager audioManager;

    public Transform bikeOtherSidePose;
    public Transform bikeLevel8Pose;

    public GameObject trainCam;
    public GameObject levelCompleteParticle;

    public Text posTxt;
    public GameObject levelFailedPage, levelCompletePage, winPopUp, loosePopUp;

    [HideInInspector] public bool isLevelFailed;
    [HideInInspector] public bool isLevelComplete;




    public GameObject pausePage;

    public GameObject trainOverTakeTxt , bikeOverTakeTxt;
    /// <summary>
    /// Starts as "Bike", so ShowBikeOverTake does nothing until the train has led once.
    /// </summary>
    public string firstPlayer = "Bike";

    void Awake()
    {
        // Selections are 1-based: selected car 3 activates allBikes[2]. A stored 0, or a value
        // past the array length, throws here.
        allBikes[GameData.GetSelectedCar() - 1].SetActive (true);
        allLevels[GameData.GetSelectedLevel() - 1].SetActive (true);
		target = allBikes [GameData.GetSelectedCar () - 1].gameObject.transform;

        // Levels 5 and 8 move the bike to their own start poses. This runs in Awake, before any
        // Start reads the bike's position.
        if(GameData.GetSelectedLevel() == 5)
        {
            target.transform.position = bikeOtherSidePose.transform.position;
        }
        if (GameData.GetSelectedLevel() == 8)
        {
            target.transform.position = bikeLevel8Pose.transform.position;
        }
    }


    // Use this for initialization
    void Start()
    {
        // A music key of 0 means sound on (volume 1). Any other value mutes all audio through the
        // global listener.
        if (GameData.GetMusicKey() == 0)
        {
            AudioListener.volume = 1;
        }else{
            AudioListener.volume = 0;
        }
        Debug.Log("hhGameManager Start");
        // Depends on Awake having set target to the active bike.
        bikeScript = target.GetComponent<BikeControl>();
        _instance = this;

        // Bike input is turned off 0.1 s of scaled time after Start. StartGame or CloseHelp turns
        // it back on.
        Invoke("CheckCountDown", 0.1f);

        Debug.Log("hhGameManager--MusicKey" + GameData.GetMusicKey());

        audioManager.PlayMusic(0);

        // First runs at 5 s, then every 7 s, and flashes the current leader's banner for 3 s.
        InvokeRepeating("ShowWarning", 5, 7);


        hide();

    }
    void CheckCountDown()
    {
        bikeScript.activeControl = false;
    }


    public void ShowWatchVideo()
    {
        Debug.Log("GameManager ShowWatchVideo 去掉了每次开始游戏时候的观看视频");
    }
    public void StartGame()
    {
        
        Debug.Log("GameManager StartGame");
        bikeScript.activeControl = true;
        watchVideoPopUp.SetActive(false);
        Time.timeScale = 1;
    }
    public void ShowHelp()
    {
        Debug.Log("---- GameManager ShowHelp 继续按钮");
        helpImage.SetActive(true);
        Time.timeScale = 0;
    }
    public void CloseHelp()
    {
        Debug.Log("GameManager CloseHelp 将视频的active设置为false，bick的active设置为true,timeScale本来是0，更改为1");
        helpImage.SetActive(false);
        bikeScript.activeControl = true;
        watchVideoPopUp.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Resumes without a boost. A successful rewarded video sets powerShift to 100 instead.
    /// </summary>
    public void SkipWatchVideo()
    {
        Time.timeScale = 1;
        watchVideoPopUp.SetActive(false);
        bikeScript.powerShift = 0;
    }

    public void WatchVideoForNitro(){
        Debug.Log("---- MenuWatchVideo Click");

        // Only a true result resumes the game. On false, the popup stays open and timeScale is
        // left unchanged.
        AdManager.instance.ShowRewardVideoWithCallback(delegate (bool result) {

            if (result)
            {
                Time.timeScale = 1;
                watchVideoPopUp.SetActive(false);
                bikeScript.powerShift = 100;
            }

        });
    }

    public void ShowLevelFailed()
    {
		// Runs once: after a fail or a complete, later calls, including the delayed one from
		// CheckFinish, do nothing.
		if (!isLevelFailed) {
			if (!isLevelComplete) {
				isLevelFailed = true;
				print ("show Level failed");
				loosePopUp.SetActive (false);
				levelFailedPage.SetActive (true);
				// Disables the whole BikeControl component, not just its activeControl flag.
				target.GetComponent<BikeControl> ().enabled = false;
				controls.SetActive (false);
				miniCam.SetActive (false);
				mainCamera.GetComponent<SmoothFollow> ().height = 0.2f;

                audioManager.StopAllMusic();
                audioManager.PlayMusic (2);

                trainCam.SetActive(false);
                target.gameObject.SetActive(false);

            }
        }


    }
    public void ShowLevelComplete()
    {
        // Has no guard of its own. It relies on CheckFinish having set isLevelComplete before
        // invoking it.
        isLevelComplete = true;
        print("show Level complete");
        winPopUp.SetActive(false);
        levelCompletePage.SetActive(true);

        audioManager.StopAllMusic();
        audioManager.PlayMusic(1);
        trainCam.SetActive(false);

        target.gameObject.SetActive(false);

    }

	/// <summary>
	/// Either branch runs once: the train branch shows the lose popup and fails after 2 s, and the
	/// bike branch marks the level complete at once and shows the result after 2 s.
	/// </summary>
	public void CheckFinish(){
		if (finishedPlayer == "train") {
			if (!isLevelFailed) {
				if (!isLevelComplete) {
					bikeScript.activeControl = false;
					mainCamera.GetComponent<BikeCamera> ().enabled = false;
					mainCamera.GetComponent<SmoothFollow> ().enabled = true;
					mainCamera.GetComponent<SmoothFollow> ().target = AllAiTrains._instance.currentTrain.GetComponent<AiTrain>().trainTrigger.transform;
                    // Moves the train's trigger 4 units back along its local x so the camera
                    // frames a point behind it, e.g. (10,1,0) becomes (6,1,0). Each call moves it
                    // again.
                    AllAiTrains._instance.currentTrain.GetComponent<AiTrain>().trainTrigger.transform.localPosition = new Vector3(AllAiTrains._instance.currentTrain.GetComponent<AiTrain>().trainTrigger.transform.localPosition.x - 4, AllAiTrains._instance.currentTrain.GetComponent<AiTrain>().trainTrigger.transform.localPosition.y, AllAiTrains._instance.currentTrain.GetComponent<AiTrain>().trainTrigger.transform.localPosition.z);
                    mainCamera.GetComponent<SmoothFollow> ().height = 0.2f;
					// While this popup is active, the bike branch below is blocked, so a bike that
					// finishes during the 2 s delay does not win.
					loosePopUp.SetActive (true);
					controls.SetActive (false);
					miniCam.SetActive (false);

					Invoke ("ShowLevelFailed", 2f);
				}
			}
		}

		if (finishedPlayer == "bike") {
			if (!isLevelFailed) {
				if (!isLevelComplete && !loosePopUp.activeSelf) {
					bikeScript.activeControl = false;
					isLevelComplete = true;
					// Freezes position only, so the bike can still rotate.
					bikeScript.GetComponent<Rigidbody> ().constraints  = RigidbodyConstraints.FreezePosition;
					mainCamera.GetComponent<BikeCamera> ().enabled = false;
					mainCamera.GetComponent<SmoothFollow> ().enabled = true;
					mainCamera.GetComponent<SmoothFollow> ().height = 2;
					mainCamera.GetComponent<SmoothFollow> ().distance = -3.8f;
					mainCamera.GetComponent<SmoothFollow> ().target = _instance.target;
					winPopUp.SetActive (true);
					controls.SetActive (false);
					miniCam.SetActive (false);
					levelCompleteParticle.SetActive (true);

					Invoke ("ShowLevelComplete", 2f);
				}
			}
		}
	}
		public void Retry(){
		Time.timeScale = 1;
		if (GameData.GetMusicKey() == 0)
		{
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
		// Reloads through the Loading scene, with "InGameNew" as the scene that follows.
		Application.LoadLevel ("Loading");
		Loading.nextlevel = "InGameNew";

	}
	public void PauseGame(){
		controls.SetActive (false);
		miniCam.SetActive (false);
		// Pause always mutes. ResumeGame restores the volume from the saved music key.
		AudioListener.volume = 0;
		pausePage.SetActive (true);
		Time.timeScale = 0;
	}
	public void ResumeGame(){
		Time.timeScale = 1;
		if (GameData.GetMusicKey() == 0)
		{
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
		pausePage.SetActive (false);
		controls.SetActive (true);
		miniCam.SetActive (true);

	}
	public void Home(){
		Time.timeScale = 1;
		if (GameData.GetMusicKey() == 0)
		{
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
		Application.LoadLevel ("Loading");
		Loading.nextlevel = "Menu";

	}

    /// <summary>
    /// Shows a banner only when the lead changes, and hides the other banner first so the two never
    /// overlap.
    /// </summary>
    public void ShowTrainOverTake()
    {
        if(firstPlayer != "Train")
        {
            HideBikeOverTake();
            trainOverTakeTxt.SetActive(true);
            Invoke("HideTrainOverTake", 3f);
            firstPlayer = "Train";
        }
    }

    public void HideTrainOverTake()
    {
        trainOverTakeTxt.SetActive(false);
    }


    public void ShowBikeOverTake()
    {
        if(firstPlayer != "Bike")
        {
            HideTrainOverTake();
            bikeOverTakeTxt.SetActive(true);
            Invoke("HideBikeOverTake", 3f);
            firstPlayer = "Bike";
        }
    }

    public void HideBikeOverTake()
    {
        bikeOverTakeTxt.SetActive(false);
    }

    /// <summary>
    /// Repeats the current leader's banner without changing firstPlayer.
    /// </summary>
    void ShowWarning()
    {
        if(firstPlayer =="Bike")
        {
            HideTrainOverTake();
            bikeOverTakeTxt.SetActive(true);
            Invoke("HideBikeOverTake" , 3f);
        }
       
        if (firstPlayer == "Train")
        {
            HideBikeOverTake();
            trainOverTakeTxt.SetActive(true);
            Invoke("HideTrainOverTake", 3f);

        }
    }

    /// <summary>
    /// Hides three buttons under the result pages' shared parent, both by shrinking them to zero
    /// scale and by deactivating them. A missing path makes Find return null, and the call then
    /// throws.
    /// </summary>
    void hide()
    {
        Debug.Log("去掉[游戏结束后的]解锁所有按钮");

        levelFailedPage.transform.parent.Find("popUps/watchVideoForNitro").localScale = Vector3.zero;
        levelFailedPage.transform.parent.Find("LevelComplete/unlockAllBikes").localScale = Vector3.zero;
        levelFailedPage.transform.parent.Find("LevelFailed/unlockAllLevels").localScale = Vector3.zero;

        levelFailedPage.transform.parent.Find("popUps/watchVideoForNitro").gameObject.SetActive(false);
        levelFailedPage.transform.parent.Find("LevelComplete/unlockAllBikes").gameObject.SetActive(false);
        levelFailedPage.transform.parent.Find("LevelFailed/unlockAllLevels").gameObject.SetActive(false);
    }

  
}
