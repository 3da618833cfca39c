// The scenes' objects, built as Unity would load them from the scene files: only what the scripts
// look up or are handed. Private [SerializeField] fields are set as the serializer would.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each public method builds one scene's objects; Engine calls it, through the registration in
/// Game, when that scene is switched to, after the old scene's objects are gone.
/// </summary>
static class Scenes
{
    /// <summary>
    /// The position is local to the parent because it is set after SetParent: the Pivot made at (0,
    /// 1, 0) sits 1 m up in its bike's own frame and follows it. Components are added by the caller
    /// afterwards, and their Awake runs at once even on an object made inactive here.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, Vector3 position = default, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent)
        {
            made.transform.SetParent(parent);
        }
        made.transform.localPosition = position;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Relies on AddComponent having filled Button's null onClick before the listener is added;
    /// that listener is what the "click" command invokes.
    /// </summary>
    static GameObject AddButton(string name, UnityAction click, Transform parent = null)
    {
        GameObject made = Make(name, parent);
        made.AddComponent<Button>().onClick.AddListener(click);
        return made;
    }

    public static void Splash()
    {
        Make("SceneLoader").AddComponent<SceneLoader>();
    }

    public static void MainMenu()
    {
        // The fields are assigned after AddComponent, so the script's Awake runs before they are
        // set; Start, sent on the next frame, sees them.
        MainMenuManager menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        menu.LoadingScreen = Make("LoadingScreen", active: false);
        menu.AudioSourceBg = Make("Music");
        AddButton("Play", menu.Play);
        AddButton("RateUs", menu.RateUS);
        AddButton("MoreApps", menu.MoreApps);
    }

    public static void BikeSelection()
    {
        Make("Main Camera", position: new Vector3(0, 1, -5));
        BikeSelection selection = Make("BikeSelection").AddComponent<BikeSelection>();
        selection.BikePosGameObject = new GameObject[4];
        selection.BikeSpecs = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // BikePos1 to BikePos4 stand 5 m apart along x: 0, 5, 10 and 15.
            selection.BikePosGameObject[i] = Make("BikePos" + (i + 1), position: new Vector3(i * 5, 1, -3));
            selection.BikeSpecs[i] = Make("BikeSpecs" + (i + 1));
        }
        selection.LoadingScreen = Make("LoadingScreen", active: false);
        selection.AudioSourceBg = Make("Music");
        selection.FarwardBtn = AddButton("FarwardBtn", selection.FarwardPressed);
        selection.BackwardBtn = AddButton("BackwardBtn", selection.BackwardPressed);
        selection.SelectionButton = AddButton("SelectionButton", selection.Nextbutton);
        AddButton("Back", selection.previousScene);
    }

    public static void Instruction()
    {
        GameObject objective = Make("Objective");
        AutoType typing = objective.AddComponent<AutoType>();
        typing.ObjectiveText = objective.AddComponent<Text>();
        typing.sound = Make("Keys").AddComponent<AudioSource>();
        typing.soundClip = new AudioClip();
        typing.message = "Ride as far as you can and keep clear of the cars.";
        InstructionManager manager = Make("InstructionManager").AddComponent<InstructionManager>();
        manager.LoadingScreen = Make("LoadingScreen", active: false);
        AddButton("Continue", manager.LoadSceneUnity);
    }

    // The camera comes first, so that it listens for OnPlayerEnable before PlayerManager's Start
    // fires it; the bikes start inactive until PlayerManager picks one.
    public static void GamePlay()
    {
        GameObject camera = Make("Main Camera", position: new Vector3(0, 6, -10), tag: "MainCamera");
        camera.AddComponent<SmoothFollowCS>();
        camera.AddComponent<BikeCamera>();
        camera.AddComponent<ScreenShot>();
        var bikes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Inactive and tagged BikeMan, so FindGameObjectWithTag returns only a bike that has
            // been activated, the earliest made if several are.
            bikes[i] = Make("Motorbike" + (i + 1), active: false, tag: "BikeMan");
            bikes[i].AddComponent<BikeControl>();
            bikes[i].AddComponent<CrashManager>();
            bikes[i].AddComponent<DistanceManager>();
            bikes[i].AddComponent<BoxCollider>();
            // Nests Motorbike, Model and Sounds, with the Engine and Exhaust sources under Sounds.
            Transform sounds = Make("Sounds", Make("Model", bikes[i].transform).transform).transform;
            Make("Engine", sounds).AddComponent<AudioSource>();
            Make("Exhaust", sounds).AddComponent<AudioSource>();
            Make("Pivot", bikes[i].transform, new Vector3(0, 1, 0), tag: "Pivot");
        }
        GameObject[] spawns = Enumerable.Range(0, 3).Select(i => Make("Spawn" + (i + 1), position: new Vector3(0, 0, i * 10))).ToArray();
        for (int i = 0; i < 8; i++)
        {
            // Car1 stands at z 50 and Car8 at z 400. With 1 m box colliders, a bike at x 0 and y 0
            // first touches Car1 once its z passes 49.
            Make("Car" + (i + 1), position: new Vector3(0, 0, 50 + i * 50), tag: "carObj").AddComponent<BoxCollider>();
        }
        PlayerManager players = Make("PlayerManager").AddComponent<PlayerManager>();
        players.Bikes = bikes;
        players.BikePositions = spawns;
        BikeSwitch bikeSwitch = Make("BikeSwitch").AddComponent<BikeSwitch>();
        // Same order as bikes, so the Bike1 to Bike4 buttons and each index refer to the same
        // bike.
        bikeSwitch.Bikes = bikes.Select(b => b.transform).ToArray();
        bikeSwitch.MyCamera = camera.transform;

        UIEvents ui = Make("UIEvents").AddComponent<UIEvents>();
        GameObject gamePlayUI = Make("GamePlayUI");
        Text distance = Make("Distance", gamePlayUI.transform).AddComponent<Text>();
        foreach (GameObject bike in bikes)
        {
            // All four bikes write to the one Distance text.
            bike.GetComponent<DistanceManager>().Distance = distance;
        }
        AddButton("Pause", ui.OnPauseClick, gamePlayUI.transform);
        for (int i = 0; i < 4; i++)
        {
            // A copy per pass: each lambda captures its own index, whereas capturing i would give
            // all four buttons 4, the loop's final value.
            int index = i;
            AddButton("Bike" + (i + 1), () => bikeSwitch.CurrentBikeActive(index), gamePlayUI.transform);
        }
        // Inactive, so the Resume button under it cannot be found or clicked until the screen is
        // shown.
        GameObject pauseScreen = Make("PauseScreen", active: false);
        AddButton("Resume", ui.OnResume, pauseScreen.transform);
        GameObject failedScreen = Make("Levelfailedscreen", active: false);
        // Each screen gets its own Home and Restart. Find returns the first active match, so a
        // click reaches the shown screen's button, or the pause screen's if both are shown.
        foreach (GameObject screen in new[] { pauseScreen, failedScreen })
        {
            AddButton("Home", ui.OnHome, screen.transform);
            AddButton("Restart", ui.OnLevelReload, screen.transform);
        }
        Image damageBar = Make("DamageBar").AddComponent<Image>();
        // An Image starts full at 1; the bar starts empty.
        damageBar.fillAmount = 0;
        // Each name must match a private field of UIEvents exactly, since reflection looks the
        // field up by that name.
        var fields = new (string, object)[] { ("crashSound", Make("CrashSound").AddComponent<AudioSource>()), ("LowCreashSound", Make("LowCrashSound").AddComponent<AudioSource>()),
            ("DamageBar", damageBar), ("GamePlayUI", gamePlayUI), ("PauseScreen", pauseScreen), ("Levelfailedscreen", failedScreen) };
        foreach ((string field, object value) in fields)
        {
            // Set before the first frame, so UIEvents' Start sees these values though its Awake
            // ran without them.
            typeof(UIEvents).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui, value);
        }
    }
}
