// Unity's part: builds the scenes "Menu", "Loading" and "InGameNew" with the objects that the
// scripts use, named as the scripts find them, with the fields set as the Inspector sets them.
// Art is left out: objects only.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

/// <summary>
/// Register must run before any scene load: Application.LoadLevel only switches to a name found in
/// Engine.scenes, and otherwise logs an error and keeps the current scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each entry is a builder delegate. Engine.Frame runs it inside Engine.Build at the end of the
    /// frame in which a load was asked for, after the old root objects are destroyed.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        // The Loading scene holds only the Loading behaviour, whose Start loads the scene named in
        // Loading.nextlevel.
        Engine.scenes["Loading"] = () => Obj("Loading").AddComponent<Loading>();
        Engine.scenes["InGameNew"] = InGameNew;
    }

    // The objects kept across scene loads, made once at start.
    public static void Kept()
    {
        // Inside Engine.Build, AddComponent wakes nothing, so each Awake runs after popUp and
        // coinsTxt are set. DontDestroyOnLoad on a component marks its GameObject as kept, so
        // scene switches skip these roots.
        Engine.Build(() =>
        {
            Object.DontDestroyOnLoad(Obj("AdManager").AddComponent<AdManager>());
            Object.DontDestroyOnLoad(Obj("InAppController").AddComponent<InAppController>());
            Object.DontDestroyOnLoad(Obj("CallbacksController").AddComponent<CallbacksController>());
            CoinsAddedPopUp coins = Obj("CoinsAddedPopUp").AddComponent<CoinsAddedPopUp>();
            Object.DontDestroyOnLoad(coins);
            // The pop-up starts hidden, and Open activates it. As a child of the kept root, it
            // survives scene switches along with it.
            coins.popUp = Obj("popUp", coins.transform, false);
            coins.coinsTxt = Txt("coinsTxt", coins.popUp.transform);
        });
    }

    static void Menu()
    {
        Camera();
        MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
        menu.audioObject = Audio(1);
        menu.menuCamPos = Pose("menuCamPos", new Vector3(0, 2, -10), 10);
        menu.garageCamPos = Pose("garageCamPos", new Vector3(20, 3, -6), 30);
        Transform canvas = Obj("Canvas").transform;
        // Only index 0 ("home") starts active. Later lines rely on this order: allPages[2] is
        // "store", [3] is "levelSelection" and [4] is "garage".
        menu.allPages = new[] { "home", "settings", "store", "levelSelection", "garage" }.Select((name, i) => Obj(name, canvas, i == 0)).ToArray();
        Objs(menu.allPages[0].transform, false, "topStrip", "achBtn", "lbBtn", "moreGames");
        Objs(menu.allPages[2].transform, false, "bg2", "bg3", "bg4");

        Transform levels = menu.allPages[3].transform;
        Obj("unlockAllBtn", levels);
        // Content ends up under levelSelection at the path "Scroll View/Viewport/Content", which
        // Transform.Find can follow.
        Transform content = Obj("Content", Obj("Viewport", Obj("Scroll View", levels).transform).transform).transform;
        content.gameObject.AddComponent<LevelSelectionContentPos>();
        for (int i = 1; i <= GameData.totalLevels; i++)
        {
            // There is one button per level, lv1 to lvN, each holding its level number. With
            // totalLevels at zero, no buttons are made.
            LoadCurrentLevel button = Obj("lv" + i, content).AddComponent<LoadCurrentLevel>();
            button.currentLevel = i;
            button.lockImg = Obj("lock", button.transform);
            button.lvlNumTxt = Txt("lvlNumTxt", button.transform);
        }

        Transform garage = menu.allPages[4].transform;
        Objs(garage, false, "unlockAllBtn", "unlockAllBtn (1)");
        GarageSelection selection = Obj("GarageSelection", garage).AddComponent<GarageSelection>();
        // "bikes" is a root object, not under the Canvas. Because Names starts at 1, allBikes[0]
        // is bike1.
        selection.allBikes = Objs(Obj("bikes").transform, true, Names("bike", 1, GameData.totalCars));
        selection.carSpecs = Objs(garage, true, Names("specs", 1, GameData.totalCars));
        // Bike 1 is free; each next bike costs 1000 more.
        selection.carCosts = Enumerable.Range(0, GameData.totalCars).Select(i => i * 1000).ToArray();
        selection.pricePatch = Obj("pricePatch", garage);
        selection.priceText = Txt("priceText", selection.pricePatch.transform);
        selection.playBtn = Obj("playBtn", garage);
        selection.unlockAllCarsBtn = Obj("unlockAllCarsBtn", garage);
        selection.totalMoneyText = Txt("totalMoneyText", garage);
    }

    static void InGameNew()
    {
        GameManager game = Obj("GameManager").AddComponent<GameManager>();
        game.audioManager = Audio(3);
        // These are inactive root objects. For example, totalLevels 3 gives level1 to level3 at
        // indexes 0 to 2.
        game.allLevels = Objs(null, false, Names("level", 1, GameData.totalLevels));
        game.allBikes = Objs(null, false, Names("bike", 1, GameData.totalCars));
        foreach (GameObject bike in game.allBikes)
        {
            // The bikes are inactive, so BikeControl gets no Awake or Start until its bike is
            // activated.
            bike.AddComponent<BikeControl>();
            bike.AddComponent<Rigidbody>();
        }
        game.bikeOtherSidePose = Pose("bikeOtherSidePose", new Vector3(200, 0, 50), 180);
        game.bikeLevel8Pose = Pose("bikeLevel8Pose", new Vector3(-150, 0, 80), 90);

        game.mainCamera = Camera();
        GameStartCamera start = game.mainCamera.AddComponent<GameStartCamera>();
        game.mainCamera.AddComponent<BikeCamera>();
        // A disabled behaviour gets no OnEnable and no LateUpdate. Its target is also unset, so it
        // moves nothing until one is given.
        game.mainCamera.AddComponent<SmoothFollow>().enabled = false;
        game.trainCam = Obj("trainCam");
        game.trainCam.AddComponent<Camera>();
        game.miniCam = Obj("miniCam");
        game.levelCompleteParticle = Obj("levelCompleteParticle", null, false);

        Transform canvas = Obj("Canvas").transform;
        game.fadePanel = Obj("fadePanel", canvas);
        game.fadePanel.AddComponent<Animator>();
        game.controls = Obj("controls", canvas);
        game.posTxt = Txt("posTxt", canvas);
        game.pausePage = Obj("pausePage", canvas, false);
        game.trainOverTakeTxt = Obj("trainOverTakeTxt", canvas, false);
        game.bikeOverTakeTxt = Obj("bikeOverTakeTxt", canvas, false);
        // The array order sets the indexes used below: 0 is count3, 1 is count2, 2 is count1 and 3
        // is go.
        GameObject[] counts = Objs(canvas, false, "count3", "count2", "count1", "go");
        start.count3 = counts[0];
        start.count2 = counts[1];
        start.count1 = counts[2];
        start.go = counts[3];

        Transform popUps = Obj("popUps", canvas).transform;
        Obj("watchVideoForNitro", popUps);
        // The nitro offer is up from the start; StartGame closes it.
        game.watchVideoPopUp = Obj("watchVideoPopUp", popUps);
        game.helpImage = Obj("helpImage", popUps, false);
        game.winPopUp = Obj("winPopUp", popUps, false);
        game.loosePopUp = Obj("loosePopUp", popUps, false);

        // Activation stops at inactive objects, so Awake of LevelComplete waits until the page is
        // first shown.
        LevelComplete complete = Obj("LevelComplete", canvas, false).AddComponent<LevelComplete>();
        game.levelCompletePage = complete.gameObject;
        Obj("unlockAllBikes", complete.transform);
        complete.lvlScoreTxt = Txt("lvlScoreTxt", complete.transform);
        complete.totalScoreTxt = Txt("totalScoreTxt", complete.transform);
        complete.coinsTxt = Txt("coinsTxt", complete.transform);
        game.levelFailedPage = Obj("LevelFailed", canvas, false).AddComponent<LevelFailed>().gameObject;
        Obj("unlockAllLevels", game.levelFailedPage.transform);

        AllAiTrains trains = Obj("AllAiTrains").AddComponent<AllAiTrains>();
        trains.miniCam = game.miniCam;
        trains.radarArrow = Obj("radarArrow");
        // Names("train", 0, 4) gives train0 to train3, numbered from 0, unlike the levels and
        // bikes.
        trains.allAiTrains = Objs(trains.transform, false, Names("train", 0, 4));
        foreach (GameObject train in trains.allAiTrains)
        {
            train.AddComponent<AiTrain>().trainTrigger = Obj("trainTrigger", train.transform);
            train.AddComponent<AiTrainSpeed>();
            // The cart and its Track are sibling objects under the same train.
            Obj("TrackCart", train.transform).AddComponent<TrackCart>().CurrentTrack = Obj("Track", train.transform).AddComponent<Track>();
        }
    }

    /// <summary>
    /// The parent is set before SetActive. With active true, SetActive returns at once because new
    /// objects are already active.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static GameObject[] Objs(Transform parent, bool active, params string[] names)
    {
        return names.Select(name => Obj(name, parent, active)).ToArray();
    }

    /// <summary>
    /// Names("level", 1, 3) gives level1, level2 and level3. A count of zero gives an empty array.
    /// </summary>
    static string[] Names(string prefix, int from, int count)
    {
        return Enumerable.Range(from, count).Select(i => prefix + i).ToArray();
    }

    static Text Txt(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Pose is a root object, so its position is also its local position. It is turned only about
    /// the Y axis.
    /// </summary>
    static Transform Pose(string name, Vector3 position, float angleY)
    {
        Transform pose = Obj(name).transform;
        pose.position = position;
        pose.eulerAngles = new Vector3(0, angleY, 0);
        return pose;
    }

    /// <summary>
    /// The MainCamera tag is what Camera.main searches for, and only while the object is active.
    /// </summary>
    static GameObject Camera()
    {
        GameObject cam = Obj("MainCamera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    // Music tracks as the scene's scripts number them, and one click or countdown sound.
    static AudioManager Audio(int music)
    {
        // Audio(3) gives music0 to music2, so PlayMusic takes indexes 0 to 2. sounds has only
        // index 0.
        AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
        audio.music = Objs(audio.transform, true, Names("music", 0, music)).Select(o => o.AddComponent<AudioSource>()).ToArray();
        audio.sounds = new[] { Obj("sound0", audio.transform).AddComponent<AudioSource>() };
        return audio;
    }
}
