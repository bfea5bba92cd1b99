// The host's part for the gameplay scene: makes the scene's objects from the game's classes and
// sets their fields as the scene file would, under one root that is activated once all is wired.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameplayScene
{
    /// <summary>
    /// Every object that Obj makes without a parent goes under this root, so activating the root in
    /// Load is what wakes the whole scene.
    /// </summary>
    public readonly GameObject root = new GameObject("Gameplay");
    public GpUiManager hud;
    public SoundManager sound;
    public GamePlayManager manager;

    public GameplayScene()
    {
        // The root starts inactive so that components added under it are not awoken while their
        // fields are still unset; their Awake and OnEnable wait until Load.
        root.SetActive(false);
    }

    // Awake and OnEnable run now, with every field set.
    public void Load()
    {
        // Activation reaches only descendants whose own activeSelf is true, so objects made with
        // active false (the dialogues, for instance) stay unawoken until something later shows
        // them.
        root.SetActive(true);
    }

    public GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        var obj = new GameObject(name);
        // The parent is set before SetActive so that the object's activeInHierarchy already takes
        // in the inactive root.
        obj.transform.SetParent((parent ?? root).transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Each component gets a new game object of its own, named after the name given, rather than
    /// being stacked onto an existing one.
    /// </summary>
    public T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, active, parent).AddComponent<T>();
    }

    // One value for each level index, from the first level's and growing by step.
    public static float[] PerLevel(float first, float step)
    {
        // Range yields TotalLevels + 1 values, so indices 0 to 20 are valid. For PerLevel(100,
        // 50), index 3 is 100 + 50 × 3 = 250 and index 20 is 1100.
        return Enumerable.Range(0, GameConstants.TotalLevels + 1).Select(i => first + step * i).ToArray();
    }

    public GpUiManager Hud()
    {
        hud = Add<GpUiManager>("HUD");
        hud.tag = "GSH";
        hud.rocketLauncherButton = Add<Button>("Rocket Button");
        // The cooldown image is a child of the rocket button's object and starts hidden.
        Add<Image>("Rocket Cooldown", false, hud.rocketLauncherButton.gameObject);
        hud.commonControls = new[] { Obj("Fly Control"), Obj("Fire Control"), Obj("Weapon Control") };
        hud.rescueControls = new[] { Obj("Pick Up Control") };
        hud.healthBarFiller = Add<Image>("Health Bar");
        hud.timerFiller = Add<Image>("Timer Bar");
        hud.staminaFiller = Add<Image>("Stamina Bar");
        hud.criminalCount = Add<Text>("Criminal Count");
        var objective = Add<ObjectiveDialogueHandler>("Objective Dialogue", false);
        objective.objectiveText = Add<Text>("Objective Text", true, objective.gameObject);
        hud.objectiveDialogue = objective.gameObject;
        hud.levelCompleteDialogue = Obj("Level Complete Dialogue", false);
        hud.pauseDialogue = Obj("Pause Dialogue", false);
        hud.levelFailDialogue = Obj("Level Fail Dialogue", false);
        hud.dummyLoading = Obj("Loading Screen", false);
        hud.tutorialEndDialogue = Obj("Tutorial End Dialogue", false);
        hud.jetmap = Obj("Map");
        hud._gameplayBar = new[] { Obj("Gameplay Bar", false) };
        hud.coinField = Obj("Coin Field", false);
        hud.coinField2 = Obj("Tutorial Coin Field", false);
        hud.coinText = Add<Text>("Coins");
        hud.coinText2 = Add<Text>("Tutorial Coins");
        hud.timeDecreaseAmount = 0.01f;
        hud.staminaIncreaseAmount = 0.05f;
        hud.staminaDecreaseAmount = 0.1f;
        hud.GlowImage = Obj("Low Health Glow", false);
        hud.doubleHealthButton = Obj("Double Health Offer", false);
        hud.doubleTimeButton = Obj("Double Time Offer", false);
        hud.reasonsOfLevelFail = new[] { Obj("Time Up Stamp", false), Obj("Health Lost Stamp", false) };
        hud.jetCanvas = Obj("Jet Controls", false);
        hud.robotCanvas = Obj("Robot Controls");
        // The floats are truncated to ints, so level 3 is worth 250 coins.
        hud.coinsPerLevel = PerLevel(100, 50).Select(c => (int)c).ToArray();
        return hud;
    }

    public SoundManager Sound()
    {
        sound = Add<SoundManager>("Sound Manager");
        // Each public field of type AudioSource (warningBeep among them) gets a child source named
        // after the field. Fields of any other type are left unset.
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            field.SetValue(sound, Add<AudioSource>(field.Name, true, sound.gameObject));
        }
        return sound;
    }

    public GamePlayManager Manager()
    {
        manager = Add<GamePlayManager>("GamePlay Manager");
        // GamePlayManager.OnEnable subscribes methods of this HUD to static events, so Hud must
        // run before Manager, and this field must be set before Load.
        manager.gpUiManager = hud;
        manager.robotButton = Obj("Robot Button");
        manager.GP_sound = Obj("Gameplay Music");
        manager.LevelCompleteSound = Obj("Level Complete Music", false);
        manager.levelHandler = Add<LevelHandler>("Level Handler");
        // The level counts three flying criminals, and none are down yet.
        manager.levelHandler.levelModel = new LevelModel { criminalCountFlying = 3 };
        return manager;
    }

    public HeroControllerExtension Hero()
    {
        var hero = Add<HeroControllerExtension>("Robot");
        hero.tag = "Player";
        // Health grows by 10 a level from 100, so level 3 starts with 130.
        hero.totalHealth = PerLevel(100, 10);
        hero.miniGun = Obj("Minigun", false, hero.gameObject);
        hero.miniGun2 = Obj("Minigun 2", false, hero.gameObject);
        hero.rocketLauncher = Obj("Rocket Launcher", false, hero.gameObject);
        hero.flyParticles = new[] { Obj("Fly Particles", false, hero.gameObject) };
        hero.gameObject.AddComponent<Animator>();
        // HeroCtrl finds the Animator on the same object when it is called. ChangeAnimator puts
        // this controller in place.
        hero.gameObject.AddComponent<HeroCtrl>().carryingController = new RuntimeAnimatorController { name = "Carrying" };
        return hero;
    }

    // The level end buttons sit on a dialogue; their second child is the level 10 note.
    public LevelEndHandler LevelEnd(GameObject dialogue)
    {
        var end = Add<LevelEndHandler>("Level End Buttons", true, dialogue);
        // Children keep their creation order, so Buttons is child 0 and the note is child 1.
        Obj("Buttons", true, end.gameObject);
        Obj("Level 10 Note", false, end.gameObject);
        return end;
    }
}
