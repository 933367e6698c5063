/*
 * Builds the game's three scenes in code. Register gives Engine a builder for each scene name.
 * Each builder creates GameObjects with small helpers, adds the components, then assigns the
 * fields the scripts read. Helpers build on one another: Obj underlies Img and Button, Zone
 * underlies Door, and Guard uses Point and Box. Zone, Point and Guard place things relative to a
 * level's first child. GamePlay therefore creates each level's spawn point first, then the zones,
 * guards and OtherScripts. Several objects, such as the click sound, music, player and control
 * panels, are shared by many scripts' fields.
 */
using System.Linq;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The scenes' part in plain code: the objects, their components and the references that the
/// scripts read, named after the fields that hold them. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The splash scene is a single object that carries only SplashScreen.
        Engine.RegisterScene("Splash", () => Obj("SplashScreen").AddComponent<SplashScreen>());
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// Parents, tags and then sets the active state. SetParent with false keeps the local transform
    /// values relative to the new parent rather than the world position. Objects built with active
    /// false, such as the level roots, start hidden with all their children.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform, false);
        if (tag != null) o.tag = tag;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// A fill below 1 is what makes Player's screen action print a fill. Progress bars built with
    /// fill 0 show as "fill 0.00" until a script changes them.
    /// </summary>
    static Image Img(string name, GameObject parent, bool active = true, string sprite = null, float fill = 1)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = sprite == null ? null : new Sprite(sprite);
        image.fillAmount = fill;
        return image;
    }

    /// <summary>
    /// A button here is a spriteless Image and nothing more. Player's tap calls script methods
    /// directly, so no click handler is wired.
    /// </summary>
    static GameObject Button(string name, GameObject parent, bool active = true) => Img(name, parent, active).gameObject;

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Without a parent the sound object sits at the scene root.
    /// </summary>
    static AudioSource Sound(string name, GameObject parent = null) => Obj(name, parent).AddComponent<AudioSource>();

    /// <summary>
    /// Names run from prefix+from for count numbers: Sprites("LevelPreview", 1, 10) gives
    /// LevelPreview1 to LevelPreview10, and Sprites("Number", 0, 8) gives Number0 to Number7.
    /// </summary>
    static Sprite[] Sprites(string prefix, int from, int count) =>
        Enumerable.Range(from, count).Select(i => new Sprite(prefix + i)).ToArray();

    /// <summary>A trigger box in a level, at an offset from the level's spawn point.</summary>
    static GameObject Zone(string name, string tag, GameObject level, float x, float z, float size = 4)
    {
        GameObject zone = Obj(name, level, true, tag);
        // The level's first child must be its spawn point. With Level1's spawn at (100,0,0),
        // Zone(…, 0, 20) lands at (100,0,20). The world position is set after parenting, so the
        // offset does not depend on the level root's own transform.
        zone.transform.position = level.transform.GetChild(0).position + new Vector3(x, 0, z);
        BoxCollider box = zone.AddComponent<BoxCollider>();
        // The default size 4 gives a 4 by 4 by 4 trigger box.
        box.size = Vector3.one * size;
        box.isTrigger = true;
        return zone;
    }

    /// <summary>A door zone: its leaf (first child) swings open, its block (second child) goes.</summary>
    static GameObject Door(string name, string tag, GameObject level, float z)
    {
        GameObject door = Zone(name, tag, level, 0, z);
        door.AddComponent<DoorCracking>().doorType = DoorCracking.DoorType.Z;
        // The leaf is created before the block, which makes it child 0 and the block child 1.
        // Reordering these calls swaps them.
        Obj(name + "Leaf", door);
        Obj(name + "Block", door);
        return door;
    }

    static GameObject Point(string name, GameObject level, float x, float z)
    {
        GameObject point = Obj(name, level);
        // The same placement as Zone, but with no collider.
        point.transform.position = level.transform.GetChild(0).position + new Vector3(x, 0, z);
        return point;
    }

    static GameObject Box(string name, GameObject parent, float y, float size, bool trigger = false)
    {
        GameObject part = Obj(name, parent);
        // The height is local, so body and head boxes follow the guard. Body sits at 1 with size
        // 1, and head at 2 with size 0.5.
        part.transform.localPosition = new Vector3(0, y, 0);
        BoxCollider box = part.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = trigger;
        return part;
    }

    /// <summary>
    /// A guard: body and head colliders, sweeping eyes, fire effect and sound, and a path when it
    /// patrols; its own small box at its feet lets another guard's finder meet it.
    /// </summary>
    static Enemy Guard(string name, GameObject level, float x, float z, Enemy.EnemyType type, Transform player, params GameObject[] path)
    {
        GameObject guard = Point(name, level, x, z);
        // A half-size box on the guard itself, kept kinematic by the Rigidbody below, so physics
        // forces do not move it.
        guard.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
        guard.AddComponent<Rigidbody>().isKinematic = true;
        guard.AddComponent<AudioSource>();
        hoMove move = guard.AddComponent<hoMove>();
        // With no path given, the waypoint array is empty, as for the idle, running and firing
        // guards in level 1.
        move.waypoints = path.Select(p => p.transform).ToArray();
        move.message = "StayForSomeTime";
        Enemy enemy = guard.AddComponent<Enemy>();
        enemy.enemyAnimator_Component = guard.AddComponent<Animator>();
        enemy.enemyType = type;
        enemy.player = player;
        enemy.maxHealth = 100;
        enemy.death_Sound = new AudioClip("EnemyDeath");
        enemy.bodyCollider = Box(name + "Body", guard, 1, 1);
        enemy.headCollider = Box(name + "Head", guard, 2, 0.5f);
        // Each collider box gets a detector that points back at the enemy. The part is chosen by
        // comparing with the head's reference.
        foreach (GameObject part in new[] { enemy.bodyCollider, enemy.headCollider })
        {
            EnemyColliderDetection detection = part.AddComponent<EnemyColliderDetection>();
            detection.enemyScript = enemy;
            detection.enemyColliderPart = part == enemy.headCollider ? EnemyColliderDetection.EnemyColliderPart.head : EnemyColliderDetection.EnemyColliderPart.body;
        }
        enemy.playerDetectionCollider = Obj(name + "Eyes", guard);
        // The eyes object sits half a unit up and carries only EnemyRayCast.
        enemy.playerDetectionCollider.transform.localPosition = new Vector3(0, 0.5f, 0);
        enemy.playerDetectionCollider.AddComponent<EnemyRayCast>();
        enemy.muzzelPoint = Obj(name + "Muzzle", guard);
        // EnemyFiring sits on the guard itself. Its effect and audio are child objects named after
        // the guard.
        EnemyFiring firing = guard.AddComponent<EnemyFiring>();
        firing.prefab_fireEffect = Obj(name + "FireEffect", guard);
        firing.prefab_fireEffect.AddComponent<ParticleSystem>();
        firing.fireAudio = Sound(name + "FireAudio", guard).gameObject;
        return enemy;
    }

    /// <summary>
    /// The scripts of no level so far, each where it fits: police and cars in the yards (level 3),
    /// the crime music at the bank (4), the bus (5), destinations, markers and the navy gun at the
    /// sea port (6).
    /// </summary>
    static void OtherScripts(GameObject[] levels, GameObject[] spawnPoints, GameObject player, GameObject tpsUI, GameObject canvas, GamePlayScript game, GameOverScript gameOver, AudioSource music)
    {
        // levels[2] is Level3, whose spawn is at (300,0,0), so the policeman stands at (380,0,0)
        // and walks between z 10 and z 0.
        PoliceMan police = Point("PoliceMan", levels[2], 80, 0).AddComponent<PoliceMan>();
        police.gameObject.AddComponent<Animator>();
        police.gameObject.AddComponent<AudioSource>();
        police.gameObject.AddComponent<hoMove>().waypoints = new[] { Point("PolicePoint1", levels[2], 80, 10).transform, Point("PolicePoint2", levels[2], 80, 0).transform };
        Point("PoliceSpot", levels[2], 80, -20);
        police.policeType = PoliceMan.PoliceType.walking;
        police.player = player.transform;
        police.maxHealth = 100;
        // Bullet and muzzle flash are placed 1000 units back along z from the spawn, each with
        // only a Rigidbody or a ParticleSystem.
        police.projectileBullet = Point("PoliceBullet", levels[2], 80, -1000);
        police.projectileBullet.AddComponent<Rigidbody>();
        police.muzzel_Particle = Point("MuzzleFlash", levels[2], 80, -1000);
        police.muzzel_Particle.AddComponent<ParticleSystem>();
        police.firePoint = Obj("PoliceFirePoint", police.gameObject);
        police.firePoint.transform.localPosition = new Vector3(0, 1.5f, 0.5f);
        // Fire point and muzzle point are the same object, 1.5 up and 0.5 ahead of the policeman.
        police.muzzelPoint = police.firePoint;
        police.policeHealthBackground = Obj("PoliceHealthBg", police.gameObject);
        police.policeHealthSprite = Obj("PoliceHealth", police.policeHealthBackground);
        police.fire_Sound = new AudioClip("PoliceFire");
        police.death_Sound = new AudioClip("PoliceDeath");

        PoliceCarMovement car = Point("PoliceCar", levels[2], -60, 0).AddComponent<PoliceCarMovement>();
        // The car is moved by a NavMeshAgent at speed 5, between targets 20 ahead of and 20 behind
        // it.
        car.gameObject.AddComponent<NavMeshAgent>().speed = 5;
        car.carToTarget = Point("CarTarget1", levels[2], -60, 20).transform;
        car.car2ndTarget = Point("CarTarget2", levels[2], -60, -20).transform;
        car.Total_Health = 4;
        car.HealthBar_Parent = Obj("CarHealthBg", car.gameObject);
        car.HealthBar_Child = Obj("CarHealth", car.HealthBar_Parent);
        // The explosion object starts inactive.
        car.explosion = Obj("CarExplosion", car.gameObject, false).AddComponent<ParticleSystem>();
        GameObject escapeCar = Point("EscapeCar", levels[2], -100, 0);
        // The escape car starts with its collider disabled and its hoMove paused on a one-point
        // path.
        escapeCar.AddComponent<BoxCollider>().enabled = false;
        hoMove escape = escapeCar.AddComponent<hoMove>();
        escape.waypoints = new[] { Point("EscapePoint", levels[2], -100, -50).transform };
        escape.paused = true;
        // A trigger child records which car it belongs to in parentCar.
        Box("CarEntrance", escapeCar, 0, 2, true).AddComponent<EnemyEnteranceDetection>().parentCar = escapeCar;
        // A running guard with a one-point path at the escape car's spot.
        Guard("RobberGuard", levels[2], -100, 10, Enemy.EnemyType.running, player.transform, Point("RobberPoint", levels[2], -100, 0));

        CrimeSoundChanger crime = Zone("CrimeZone", "Untagged", levels[3], 0, 20).AddComponent<CrimeSoundChanger>();
        // The crime zone in Level4 holds the scene's looping music source and a second clip.
        crime.gamePlay_AudioSource = music;
        crime.crimeThief_AudioClip = new AudioClip("CrimeMusic");

        // The bus is a child of BusParent, and BusParent is the model handed to both the spawn
        // script and the objective.
        GameObject busParent = Obj("BusParent", levels[4]), bus = Obj("Bus", busParent);
        PlayerLevelSpawnPoint busSpawn = Obj("BusSpawn", levels[4]).AddComponent<PlayerLevelSpawnPoint>();
        // This is the same spawn point array that GamePlayScript receives.
        busSpawn.spawnPoints = spawnPoints;
        busSpawn.playerModel = busParent;
        // Bus and RCK control panels start inactive. The objective and the bus stop share them.
        GameObject busControls = Button("BusControls", levels[4], false), rckControls = Button("RCKControls", levels[4], false);
        LevelObjectiveScript objective = Obj("LevelObjective", levels[4]).AddComponent<LevelObjectiveScript>();
        objective.playerCar = busParent;
        objective.playerCar_UI = busControls;
        objective.RCK_UI = rckControls;
        // The third-person player serves as the first controller. A separate empty object and an
        // active panel serve as the second.
        objective.TPS_Player_Controller = player;
        objective.TPS_Player_Controller2 = Obj("SecondController", levels[4]);
        objective.TPS_Canvas_UI2 = Button("SecondControls", levels[4]);
        DestinationChecker stop = Zone("BusStop", "Untagged", levels[4], 0, 20).AddComponent<DestinationChecker>();
        stop.gamePlayScript = game;
        stop.doorForTPS = Button("BusDoorButton", levels[4], false);
        stop.dumyBus = Obj("DummyBus", levels[4], false);
        stop.DummyBusFlame = Obj("DummyBusFlame", stop.dumyBus);
        stop.TPS_UI = tpsUI;
        // The player object is both the controller parent and the model.
        stop.TPS_Controller_parent = player;
        stop.TPS_Controller_Model = player;
        stop.TPS_Point = Point("BusExitPoint", levels[4], 10, 20);
        stop.Bus_Vehicle = bus;
        stop.Bus_UI = busControls;
        stop.RCK_UI = rckControls;
        stop.policeTotalKills_Bar = Button("PoliceKillsBar", levels[4], false);
        stop.carTimer = Label("CarTimer", levels[4], "1:00").gameObject;
        stop.bikeTimer = Label("BikeTimer", levels[4], "1:00").gameObject;

        GameObject helicopter = Point("Helicopter", levels[5], -40, 0), model = Obj("HelicopterModel", helicopter);
        // The helicopter's collider box carries the "Player" tag, the same tag as the third-person
        // player.
        Box("HelicopterCollider", model, 0, 2).tag = "Player";
        GameObject destinationCamera = Point("DestinationCamera", levels[5], -40, -10);
        foreach (string name in new[] { "CurrentDestination", "FinalDestination" })
        {
            // The current destination sits 30 ahead, the final one 60 ahead. Each has its own
            // inactive "Stay" child, and both share one camera.
            GameObject at = Zone(name, "Untagged", levels[5], -40, name == "CurrentDestination" ? 30 : 60);
            GameObject stay = Obj(name + "Stay", at, false);
            if (name == "CurrentDestination")
            {
                CurrentDestination current = at.AddComponent<CurrentDestination>();
                (current.gameOverScript, current.destinationStay_Object, current.finalDestinationCamera) = (gameOver, stay, destinationCamera);
            }
            else
            {
                FinalDestination final = at.AddComponent<FinalDestination>();
                (final.gameOverScript, final.destinationStay_Object, final.finalDestinationCamera) = (gameOver, stay, destinationCamera);
            }
        }
        Point("DestinationMarker", levels[5], -20, 0).AddComponent<DestinationPointRotaion>().destinationPoint_Materials = new[] { new Material(), new Material(), new Material() };
        WhiteArrowAnimation arrows = Obj("WhiteArrows", levels[5]).AddComponent<WhiteArrowAnimation>();
        // Five arrow images, of which only WhiteArrow1 starts active.
        arrows.arrowSprite = Enumerable.Range(1, 5).Select(i => Img("WhiteArrow" + i, arrows.gameObject, i == 1).gameObject).ToArray();
        testOnArrow mapArrow = Obj("MapArrowScript", levels[5]).AddComponent<testOnArrow>();
        mapArrow.enemy = Point("SeaPortEnemy", levels[5], 30, 30).transform;
        mapArrow.arrow = Obj("MapArrow", levels[5]).transform;
        mapArrow.mapCamera = Point("MapCamera", levels[5], 0, 0).AddComponent<Camera>();
        // Raised 50 units above its point, with a pitch of 90 degrees so the camera looks straight
        // down.
        mapArrow.mapCamera.transform.position += new Vector3(0, 50, 0);
        mapArrow.mapCamera.transform.eulerAngles = new Vector3(90, 0, 0);
        TouchScriptNavy navy = Point("NavyGun", levels[5], 0, -20).AddComponent<TouchScriptNavy>();
        // The navy gun starts turned 45 degrees about y. The four limits are set as x from 0 to 90
        // and y from -30 to 30.
        navy.transform.eulerAngles = new Vector3(0, 45, 0);
        (navy.limitx1, navy.limitx2, navy.limity1, navy.limity2) = (0, 90, -30, 30);
        Obj("NavyCamera", navy.gameObject).AddComponent<Camera>();
        navy.gameObject.AddComponent<GetTouch>().smoothness = 0.5f;
    }

    static void MainMenu()
    {
        GameObject camera = Obj("MainMenuCamera");
        Camera mainMenuCamera = camera.AddComponent<Camera>();
        // The menu script sits on the camera object. Both it and the level selection script
        // receive that camera.
        MainMenuScript menu = camera.AddComponent<MainMenuScript>();
        AudioSource click = Sound("ButtonClick");
        GameObject character = Obj("PlayerMainMenu");
        // The idle flag is set on the Animator while the scene is built.
        character.AddComponent<Animator>().SetBool("idle", true);
        character.AddComponent<PlayerMainMenu>();

        GameObject canvas = Obj("Canvas");
        GameObject mainMenuUI = Obj("MainMenuUI", canvas);
        Button("NextButton", mainMenuUI);
        Button("MoreAppsButton", mainMenuUI);
        // These two buttons are shared by the menu script and the purchase handler below.
        GameObject removeAds = Button("RemoveAdsButton", mainMenuUI), bullets = Button("BulletButton", mainMenuUI);
        GameObject exit = Obj("ExitDialog", canvas);
        Label("ExitText", exit, "Do you want to exit?");
        Button("YesButton", exit);
        Button("NoButton", exit);

        // Level selection starts hidden. The menu and level selection scripts both refer to it and
        // to the main menu panel.
        GameObject levelSelectionUI = Obj("LevelSelectionUI", canvas, false);
        LevelSelectionScript levels = levelSelectionUI.AddComponent<LevelSelectionScript>();
        GameObject[] positions = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Ten buttons at x 100 to 1000 and y 300. Entry i of HightLighterPosition is level
            // i+1.
            positions[i] = Button("LevelButton" + (i + 1), levelSelectionUI);
            positions[i].transform.position = new Vector3(100 * (i + 1), 300, 0);
        }
        levels.HightLighterPosition = positions;
        levels.HighLighter = Button("HighLighter", levelSelectionUI);
        levels.selectedLevel_Image = Img("LevelPreview", levelSelectionUI);
        // The lock overlay is a child of the preview image, so it shows and hides with it.
        Img("LockOverlay", levels.selectedLevel_Image.gameObject, true, "Lock");
        levels.allLevel_Images = Sprites("LevelPreview", 1, 10);
        Button("SelectButton", levelSelectionUI);
        Button("BackButton", levelSelectionUI);
        Button("StoreButton", levelSelectionUI);
        levels.lockedDialog = Obj("LockedDialog", levelSelectionUI);
        Label("LockedText", levels.lockedDialog, "This level is locked");
        Button("OkButton", levels.lockedDialog);
        // The loading panel and all five dots start inactive.
        levels.Loading = Obj("Loading", levelSelectionUI, false);
        levels.loadingDots = Enumerable.Range(1, 5).Select(i => Button("LoadingDot" + i, levels.Loading, false)).ToArray();
        levels.mainMenu_Camera = mainMenuCamera;
        levels.LS_UI = levelSelectionUI;
        levels.MM_UI = mainMenuUI;
        levels.audionSource = click;

        // The store panel starts hidden. Level selection and StoreSceneScript both hold it.
        GameObject store = Obj("Store", canvas, false);
        Label("StoreTitle", store, "Store");
        Button("StoreBackButton", store);
        levels.store_UI = store;
        StoreSceneScript storeScript = Obj("StoreSceneScript").AddComponent<StoreSceneScript>();
        storeScript.Store_UI = store;
        storeScript.buttonClick_Sound = click;
        // The object is named after its type. Player's tap refuses this type's onSuccess.
        IApPurchaseHandler purchases = Obj("IApPurchaseHandler").AddComponent<IApPurchaseHandler>();
        purchases.UnlimitedBullets_Button = bullets;
        purchases.removeAd_MM_Button = removeAds;

        menu.mainMenu_Camera = mainMenuCamera;
        menu.LS_UI = levelSelectionUI;
        menu.MM_UI = mainMenuUI;
        menu.objectToDisable = character;
        menu.ExitDialogue = exit;
        menu.removeads_Button = removeAds;
        menu.audionSource = click;
        menu.bulletButton = bullets;
    }

    static void GamePlay()
    {
        // Created first so that later wiring and OtherScripts can refer to them.
        GamePlayScript game = Obj("GamePlayScript").AddComponent<GamePlayScript>();
        GameOverScript gameOver = Obj("GameOverScript").AddComponent<GameOverScript>();
        AudioSource click = Sound("ButtonClick");
        AudioSource music = Sound("GameMusic");
        // The music is looping and playing as soon as the scene is built. CrimeSoundChanger and
        // GameOverScript receive this same source.
        music.loop = true;
        music.Play();

        // Cameras.
        GameObject tpsCamera = Obj("TPSCamera");
        Camera tpsCameraComponent = tpsCamera.AddComponent<Camera>();
        tpsCamera.AddComponent<TPCamera>();
        // Both cameras get a disabled PostprocessStarter.
        tpsCamera.AddComponent<PostprocessStarter>().enabled = false;
        AnimationHandler tutorial = Obj("TutorialCamera").AddComponent<AnimationHandler>();
        tutorial.myAnimation = tutorial.gameObject.AddComponent<Animation>();
        // The tutorial animation's "cameraAnimation" state gets speed 0.
        tutorial.myAnimation["cameraAnimation"].speed = 0;

        // The screen.
        GameObject canvas = Obj("Canvas");
        GameObject hud = Obj("HUD", canvas);
        GameObject pauseButton = Button("PauseButton", hud), hintButton = Button("HintButton", hud), weaponButton = Button("WeaponButton", hud);
        Button("StoreButton", hud);
        Text timeText = Label("TimeText", hud, "0:00");
        Image crosshair = Img("Crosshair", hud, true, "WhiteCrosshair");
        // Centred on the screen, for example (640,360) on a 1280 by 720 screen.
        crosshair.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Image healthBar = Img("HealthBarBg", hud), greenHealthBar = Img("GreenHealthBar", healthBar.gameObject);
        // VisibilityBg's GreenBar sprite is later handed to TPS as its green sprite, so this
        // sprite must be set here. The bar itself starts empty.
        Image visibilityBg = Img("VisibilityBg", hud, true, "GreenBar"), visibilityBar = Img("VisibilityBar", hud, true, null, 0);
        Text visibilityText = Label("VisibilityText", hud);
        // The blood overlay and the agent's health bar start hidden.
        Image blood = Img("BloodDamage", hud, false);
        Image agentHealthBar = Img("AgentHealthBar", hud, false), agentGreenBar = Img("AgentGreenBar", agentHealthBar.gameObject);

        GameObject tpsUI = Obj("TPSControls", canvas);
        Button("SwitchToFPSButton", tpsUI);
        GameObject crouch = Button("CrouchButton", tpsUI), stand = Button("StandButton", tpsUI), action = Button("ActionButton", tpsUI);
        GameObject door = Button("DoorButton", tpsUI), hackDoor = Button("HackDoorButton", tpsUI), securityHackingButton = Button("SecurityHackingButton", tpsUI);
        GameObject dataTransferButton = Button("DataTransferButton", tpsUI), cameraDisableButton = Button("CameraDisableButton", tpsUI), fileStealButton = Button("FileStealButton", tpsUI);
        GameObject fpsUI = Obj("FPSControls", canvas);
        Button("FireButton", fpsUI);
        Button("ZoomButton", fpsUI);
        Button("SwitchToTPSButton", fpsUI);
        Text bulletsText = Label("BulletsText", fpsUI, "30");

        GameObject objectiveDialog = Obj("ObjectiveDialog", canvas);
        Image objectiveImage = Img("ObjectiveImage", objectiveDialog);
        Text objectiveText = Label("ObjectiveText", objectiveDialog);
        Button("OkButton", objectiveDialog);
        GameObject tutorialUI = Obj("Tutorial", canvas);
        GameObject skip = Button("SkipButton", tutorialUI);
        GameObject pause = Obj("PauseDialog", canvas);
        Button("ResumeButton", pause);
        Button("PauseRestartButton", pause);
        Button("PauseHomeButton", pause);
        GameObject hints = Obj("HintScreen", canvas);
        Button("HintBackButton", hints);
        GameObject weaponSelectionUI = Obj("WeaponSelection", canvas);
        foreach (string name in new[] { "M1911Button", "MP5Button", "M200Button", "NightVisionButton", "WeaponBackButton" }) Button(name, weaponSelectionUI);
        GameObject store = Obj("Store", canvas);
        Button("StoreBackButton", store);

        GameObject gameOverDialog = Obj("GameOverDialog", canvas);
        Image title = Img("Title", gameOverDialog);
        Text priceText = Label("PriceText", gameOverDialog);
        GameObject next = Button("NextButton", gameOverDialog), restart = Button("RestartButton", gameOverDialog), home = Button("HomeButton", gameOverDialog);
        GameObject removeAds = Button("RemoveAdsButton", gameOverDialog), bullets = Button("BulletButton", gameOverDialog);
        GameObject rateUs = Obj("RateUsDialog", canvas);
        Button("ReviewButton", rateUs);
        Button("CancelButton", rateUs);
        // The gameplay scene has its own purchase handler. It is tied to the game-over dialog's
        // buttons rather than the menu's.
        IApPurchaseHandler purchases = Obj("IApPurchaseHandler").AddComponent<IApPurchaseHandler>();
        purchases.UnlimitedBullets_Button = bullets;
        purchases.removeAd_GO_Button = removeAds;
        Image elevatorBlack = Img("ElevatorBlack", canvas);
        // Black with alpha 0, so fully transparent.
        elevatorBlack.color = new Color(0, 0, 0, 0);

        GameObject lockCanvas = Obj("LockCanvas", canvas);
        Button("PickButton", lockCanvas);
        Button("LockBackButton", lockCanvas);
        Text difficultyText = Label("DifficultyText", lockCanvas);
        SecurityDoor securityDoor = Obj("SecurityDoorHacking", canvas).AddComponent<SecurityDoor>();
        // Three columns and three digit images, the digits starting hidden. They are wired to
        // SecurityDoor's col and image fields by index at the end.
        RawImage[] columns = Enumerable.Range(1, 3).Select(i => Obj("Column" + i, securityDoor.gameObject).AddComponent<RawImage>()).ToArray();
        Image[] numbers = Enumerable.Range(1, 3).Select(i => Img("Number" + i, securityDoor.gameObject, false)).ToArray();
        SecurityHacking securityHacking = Obj("SecurityHacking", canvas).AddComponent<SecurityHacking>();
        // Each progress bar starts at fill 0 inside its own panel object.
        securityHacking.securityHackBar_Image = Img("SecurityHackingBar", securityHacking.gameObject, true, null, 0);
        DataTransferScript dataTransfer = Obj("DataTransfer", canvas).AddComponent<DataTransferScript>();
        dataTransfer.dataTransferBar_Image = Img("DataTransferBar", dataTransfer.gameObject, true, null, 0);
        CameraDisbleScript cameraDisable = Obj("CameraDisable", canvas).AddComponent<CameraDisbleScript>();
        cameraDisable.cameraDisableBar_Image = Img("CameraDisableBar", cameraDisable.gameObject, true, null, 0);
        StealingFile stealing = Obj("FileStealing", canvas).AddComponent<StealingFile>();
        stealing.fileStealingBar_Image = Img("FileStealingBar", stealing.gameObject, true, null, 0);

        // The third-person player and the first-person rig.
        GameObject player = Obj("Player", null, true, "Player");
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<Rigidbody>().isKinematic = true;
        player.AddComponent<Animator>();
        TPS tps = player.AddComponent<TPS>();
        foreach (TpsHit.HitTpe hit in new[] { TpsHit.HitTpe.hand, TpsHit.HitTpe.leg })
        {
            // Hand and leg are trigger boxes of size 0.5, at +0.5 and -0.5 on the player. Each
            // TpsHit knows which one it is.
            GameObject limb = Box(hit == TpsHit.HitTpe.hand ? "Hand" : "Leg", player, hit == TpsHit.HitTpe.hand ? 0.5f : -0.5f, 0.5f, true);
            limb.AddComponent<TpsHit>().hitType = hit;
        }
        // The third-person weapon models start inactive.
        GameObject[] tpsWeapons = new[] { "TPSWeaponM1911", "TPSWeaponMP5", "TPSWeaponM200" }.Select(n => Obj(n, player, false)).ToArray();
        GameObject fps = Obj("FPS");
        GameObject fpsPlayer = Obj("FPSPlayer", fps);
        FPS fpsScript = fpsPlayer.AddComponent<FPS>();
        GameObject fpsCameraRig = Obj("FPSCameraRig", fpsPlayer);
        // The camera rig sits 1.6 above the first-person player.
        fpsCameraRig.transform.localPosition = new Vector3(0, 1.6f, 0);
        GameObject fpsCamera = Obj("FPSCamera", fpsCameraRig);
        Camera fpsCameraComponent = fpsCamera.AddComponent<Camera>();
        fpsCamera.AddComponent<PostprocessStarter>().enabled = false;
        PlayerWeapons weapons = Obj("Weapons", fpsCamera).AddComponent<PlayerWeapons>();
        // Four weapon slots, of which only M1911 starts active. firstWeapon 1 is its index.
        // allWeapon skips Unarmed and leaves three.
        weapons.weaponOrder = new[] { "Unarmed", "M1911", "MP5", "M200" }.Select(n => Obj(n, weapons.gameObject, n == "M1911")).ToArray();
        foreach (GameObject weapon in weapons.weaponOrder) weapon.AddComponent<WeaponBehavior>().ammo = 30;
        weapons.firstWeapon = 1;

        // The lock: five pins under the shear line, the pick below them.
        VariableManager variables = Obj("VariableManager", null, true, "VariableManager").AddComponent<VariableManager>();
        // The VariableManager object carries its own tag and a stamina of 3.
        variables.lockpickStamina = 3;
        GameObject lockObject = Obj("Lock");
        GameObject lockCamera = Obj("LockCamera", null, false);
        lockCamera.AddComponent<Camera>();
        GameObject lockSounds = Obj("LockSounds");
        GameObject boltSound = Sound("BoltSound", lockSounds).gameObject, pinLockSound = Sound("PinLockSound", lockSounds).gameObject;
        GameObject pinResetSound = Sound("PinResetSound", lockSounds).gameObject, snapSound = Sound("SnapSound", lockSounds).gameObject;
        GameObject missSound = Sound("MissSound", lockSounds).gameObject;
        AudioSource doorCrackSound = Sound("DoorCrackSound", lockSounds);
        GameObject lockManagerObject = Obj("LockManager", lockObject);
        LockManagerScript lockManager = lockManagerObject.AddComponent<LockManagerScript>();
        DifficultyManagerScript difficulty = lockManagerObject.AddComponent<DifficultyManagerScript>();
        LockPinScript lockPin = Obj("LockPin", lockObject).AddComponent<LockPinScript>();
        lockPin.transform.localPosition = new Vector3(2, 4, 0);
        // A wide 10 by 1 box at (2,4), above the pins.
        lockPin.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 1);
        for (int i = 0; i < 5; i++)
        {
            // Pins 1 to 5 sit at x 0 to 4 and y 2.41, each tagged "GoodPin". They are added to
            // Pins in that order.
            GameObject pin = Obj("Pin" + (i + 1), lockObject, true, "GoodPin");
            pin.transform.localPosition = new Vector3(i, 2.41f, 0);
            pin.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1);
            LockpickDamage damage = pin.AddComponent<LockpickDamage>();
            damage.lockMan = lockManager;
            damage.soundMiss = missSound;
            lockManager.Pins.Add(pin);
        }
        // The pick is a small 0.5 trigger box with an Animator that PinHitScript holds.
        GameObject pick = Obj("Lockpick", lockObject, true, "Lockpick");
        BoxCollider2D pickCollider = pick.AddComponent<BoxCollider2D>();
        pickCollider.size = new Vector2(0.5f, 0.5f);
        pickCollider.isTrigger = true;
        PinHitScript pinHit = pick.AddComponent<PinHitScript>();
        pinHit.anim = pick.AddComponent<Animator>();
        pinHit.lockManager = lockManager;
        pinHit.lockPinScript = lockPin;
        Animator bolt = Obj("Bolt", lockObject).AddComponent<Animator>();
        // The bolt's Animator starts disabled.
        bolt.enabled = false;
        // The lock manager and the difficulty manager hold each other.
        lockManager.dMan = difficulty;
        lockManager.soundSnap = snapSound;
        lockManager.soundPinReset = pinResetSound;
        lockManager.displayDif = difficultyText;
        difficulty.lMan = lockManager;
        lockPin.lockpick = pick;
        lockPin.boltAnim = bolt;
        lockPin.soundBolt = boltSound;
        lockPin.soundPinLock = pinLockSound;
        lockPin.soundPinReset = pinResetSound;
        lockPin.lockManager = lockManager;
        lockPin.difficultyManager = difficulty;
        lockPin.doorCrack_Sound = doorCrackSound;
        lockPin.pinHitScript = pinHit;
        lockPin.tps = tps;

        // The level roots, each with its spawn point; GamePlayScript activates the current one.
        GameObject[] levels = new GameObject[10], spawnPoints = new GameObject[10];
        // Each spawn point is created right after its level, so it is the level's child 0, as
        // Zone, Point and Guard require. Level3, for example, spawns at (300,0,0) facing 90
        // degrees.
        for (int i = 0; i < 10; i++)
        {
            levels[i] = Obj("Level" + (i + 1), null, false);
            spawnPoints[i] = Obj("SpawnPoint" + (i + 1), levels[i]);
            spawnPoints[i].transform.position = new Vector3(100 * (i + 1), 0, 0);
            spawnPoints[i].transform.eulerAngles = new Vector3(0, 30 * (i + 1), 0);
        }
        // Each level's objective: a zone the player walks into, or what it opens.
        Zone("VisibilityZone", "visibilty", levels[0], 0, 20);
        Zone("SecurityHackingZone", "securityhacking", levels[0], 0, 40);
        Door("HackDoor", "doorhacking", levels[1], 20);
        Zone("Level2Zone", "level2", levels[1], 0, 40);
        Zone("Level3Zone", "level3", levels[2], 0, 40);
        Zone("JumpOverZone", "JumpOver", levels[2], 10, 10);
        Zone("ClimbUpZone", "ClimbUp", levels[2], 20, 10);
        Zone("StepUpZone", "StepUp", levels[2], 30, 10);
        // The two ladder zones keep solid boxes rather than triggers.
        Zone("LadderBottom", "EnterLadderBottom", levels[2], 40, 10).GetComponent<BoxCollider>().isTrigger = false;
        Zone("LadderTop", "EnterLadderTop", levels[2], 40, 20).GetComponent<BoxCollider>().isTrigger = false;
        Zone("DataTransferZone", "datatransfering", levels[3], 0, 40);
        Zone("CameraDisableZone", "cameradisable", levels[4], 0, 40);
        Zone("FileStealZone", "filesteal", levels[5], 0, 40);
        Door("CrackDoor", "doorcrack", levels[6], 20);
        Zone("PrisonZone", "prison", levels[6], 0, 40);
        Zone("ElevatorZone", "elevator", levels[7], 0, 30);
        Zone("Elevator2Zone", "elevator2", levels[7], 20, 70);
        GameObject elevatorSpawnPoint = Obj("ElevatorSpawnPoint", levels[7]);
        // Set in world space from Level8's spawn at (800,0,0), giving (820,0,50).
        elevatorSpawnPoint.transform.position = spawnPoints[7].transform.position + new Vector3(20, 0, 50);
        Zone("Level10Zone", "level10", levels[9], 0, 40);

        // Guards: four kinds in level 1, the prison guards firing at the agent in level 9, the
        // rooftop guards firing at the player in level 10.
        Transform playerAt = player.transform;
        // Patrols between 4 ahead and its own spot. A size-2 trigger box with DeadEnemyFinder is
        // attached to it.
        Enemy patrol = Guard("PatrolGuard", levels[0], 60, 0, Enemy.EnemyType.walking, playerAt, Point("PatrolPoint1", levels[0], 60, 4), Point("PatrolPoint2", levels[0], 60, 0));
        Box("PatrolGuardFinder", patrol.gameObject, 0, 2, true).AddComponent<DeadEnemyFinder>();
        Guard("IdleGuard", levels[0], 80, 0, Enemy.EnemyType.idle, playerAt);
        Point("GuardSight", levels[0], 80, 4);
        Guard("RunningGuard", levels[0], 100, 0, Enemy.EnemyType.running, playerAt);
        Guard("FiringGuard", levels[0], 120, 0, Enemy.EnemyType.firing, playerAt);
        Zone("AgentFiringZone", "enemystartfiring", levels[8], 5, 20);
        Zone("Level9Zone", "level9", levels[8], 5, 40);
        // The prison agent starts at Level9's offset (5,0) and moves at speed 4 to 20 and then 40
        // ahead.
        GameObject agent = Point("PrisonAgent", levels[8], 5, 0);
        agent.AddComponent<BoxCollider>();
        hoMove agentPath = agent.AddComponent<hoMove>();
        agentPath.waypoints = new[] { Point("AgentPoint1", levels[8], 5, 20), Point("AgentPoint2", levels[8], 5, 40) }.Select(p => p.transform).ToArray();
        agentPath.speed = 4;
        agent.AddComponent<Animator>();
        PrisonAgent prisonAgent = agent.AddComponent<PrisonAgent>();
        Enemy[] prisonGuards = { Guard("PrisonGuard1", levels[8], -25, 20, Enemy.EnemyType.firing, playerAt), Guard("PrisonGuard2", levels[8], 35, 20, Enemy.EnemyType.firing, playerAt) };
        // Each prison guard gets the agent both as a Transform, for Enemy, and as a PrisonAgent,
        // for EnemyFiring.
        foreach (Enemy guard in prisonGuards)
        {
            guard.prisonAgent = agent.transform;
            guard.GetComponent<EnemyFiring>().prisonAgent = prisonAgent;
        }
        prisonAgent.Enemies = prisonGuards.Select(g => g.gameObject).ToArray();
        // Called once the levels, spawn points, player, controls, game scripts and music all
        // exist, since OtherScripts reads them.
        OtherScripts(levels, spawnPoints, player, tpsUI, canvas, game, gameOver, music);
        Zone("FiringZone", "enemystartfiring", levels[9], 0, 20);
        // Only these rooftop guards become TPS's Enemies.
        Enemy[] roofGuards = { Guard("RoofGuard1", levels[9], -30, 20, Enemy.EnemyType.firing, playerAt), Guard("RoofGuard2", levels[9], 30, 20, Enemy.EnemyType.firing, playerAt) };
        prisonAgent.agentHealthBar = agentHealthBar;
        prisonAgent.greenHealthBar = agentGreenBar;
        prisonAgent.prisonDeathSound = Sound("PrisonDeathSound", agent);

        GameObject fireTimer = Obj("fireTimer", null, true, "fireTimer");
        fireTimer.AddComponent<Timer>();
        ElevatorWorking elevator = Obj("ElevatorWorking").AddComponent<ElevatorWorking>();
        elevator.myTps = tps;
        elevator.newSpawnPoint = elevatorSpawnPoint;
        elevator.elevatorBlack_Image = elevatorBlack;
        TimeCounterGame timeCounter = Obj("TimeCounterGame").AddComponent<TimeCounterGame>();
        timeCounter.timeText = timeText;
        timeCounter.gameOverScript = gameOver;

        WeaponSelectionScript weaponSelection = Obj("WeaponSelectionScript").AddComponent<WeaponSelectionScript>();
        weaponSelection.gameplayScript = game;
        weaponSelection.playerWeaponScript = weapons;
        weaponSelection.weaponSelection_UI = weaponSelectionUI;
        weaponSelection.TPS_UI = tpsUI;
        weaponSelection.FPS_UI = fpsUI;
        weaponSelection.PauseButton = pauseButton;
        weaponSelection.hintButton = hintButton;
        weaponSelection.weaponSelection_Button = weaponButton;
        weaponSelection.tps_Camera = tpsCamera;
        weaponSelection.fps_Camera = fpsCamera;
        weaponSelection.tps_weapon_array = tpsWeapons;
        weaponSelection.buttonClick_Sound = click;
        ButtonsHintScript buttonsHint = Obj("ButtonsHintScript").AddComponent<ButtonsHintScript>();
        buttonsHint.buttonsHint_UI = hints;
        buttonsHint.weaponSelectionButton = weaponButton;
        buttonsHint.TPS_UI = tpsUI;
        buttonsHint.FPS_UI = fpsUI;
        buttonsHint.hintButton = hintButton;
        buttonsHint.pauseButton = pauseButton;
        buttonsHint.buttonClick_Sound = click;

        game.levelObjectivesArray = levels;
        game.levelSpawnPoints = spawnPoints;
        game.gamePause_Dialog = pause;
        game.gameOver_Dialog = gameOverDialog;
        game.gameObjective_Dialog = objectiveDialog;
        game.objectiveBackGround = objectiveImage;
        // The objective sprites are Objective1 to Objective10, one per level.
        game.objectiveImages_Sprite = Sprites("Objective", 1, 10);
        game.TPS_UI = tpsUI;
        game.FPS_UI = fpsUI;
        game.fps_Player = fps;
        game.tps_Player = player;
        game.weaponSelectionScript = weaponSelection;
        game.crossHair_Image = crosshair.gameObject;
        game.lockMainObject = lockObject;
        game.lockMainCanvas = lockCanvas;
        // Level2Static starts active. The level 1, 4 and 6 statics start hidden.
        game.level1Static = Obj("Level1Static", null, false);
        game.level2Static = Obj("Level2Static");
        game.level4Static = Obj("Level4Static", null, false);
        game.level6Static = Obj("Level6Static", null, false);
        game.objective = objectiveText;
        game.allWeapon = weapons.weaponOrder.Skip(1).ToArray();
        game.button = click;
        game.prisonAgent = prisonAgent;
        game.skipbutton = skip;
        game.pauseButton = pauseButton;
        game.hintButotn = hintButton;
        game.store_UI = store;
        game.toturial_UI = tutorialUI;
        game.tpsCamera = tpsCamera;
        game.animationHandler = tutorial;
        game.healthBarBg = healthBar;
        game.greenHealthBar = greenHealthBar;
        // This AudioSource sits on the player object.
        game.playerDeathSound = Sound("PlayerDeathSound", player);

        gameOver.gamePlayScript = game;
        gameOver.gameOver_Dialog = gameOverDialog;
        gameOver.next_Button = next;
        gameOver.restart_Button = restart;
        gameOver.home_Button = home;
        gameOver.TPS_UI = tpsUI;
        gameOver.FPS_UI = fpsUI;
        gameOver.GamePlay_UI = hud;
        gameOver.dialog_Title = title;
        gameOver.timesUp_Sprite = new Sprite("TimesUp");
        gameOver.missionComplete_Sprite = new Sprite("MissionComplete");
        gameOver.gameOverTitle_Sprite = new Sprite("GameOver");
        gameOver.playerKilled_Sprite = new Sprite("PlayerKilled");
        gameOver.playerVisible_Sprite = new Sprite("PlayerVisible");
        gameOver.enemyAlerted_Sprite = new Sprite("EnemyAlerted");
        gameOver.agentKilled_Sprite = new Sprite("AgentKilled");
        gameOver.missionComplete_AudioClip = new AudioClip("MissionCompleteMusic");
        gameOver.missionFailed_AudioClip = new AudioClip("MissionFailedSound");
        gameOver.GameOver_AudioSource = Sound("GameOverAudio");
        gameOver.gamePlaye_AudioSource = music;
        gameOver.alarm_AudioSource = Sound("Alarm");
        gameOver.removeAds_Button = removeAds;
        gameOver.rateUs_Dialogue = rateUs;
        gameOver.button = click;
        gameOver.priceText = priceText;
        gameOver.lockDoorUI = lockCanvas;
        gameOver.LookDoorScripts = lockObject;
        gameOver.lookDoorSounds = lockSounds;
        gameOver.tps_Camera = tpsCamera;
        gameOver.bulletButton = bullets;

        tps.weaponSelectionScript = weaponSelection;
        tps.buttonHint_Script = buttonsHint;
        tps.playerWeaponScript = weapons;
        tps.gameOverScript = gameOver;
        tps.fps_Player_Parent = fps;
        tps.fps_Player = fpsPlayer;
        tps.fps_Player_camera = fpsCameraRig;
        tps.tpsCamera = tpsCamera;
        tps.tps_Player = player;
        tps.fps_UI = fpsUI;
        tps.tps_UI = tpsUI;
        tps.securityDoorHacking_UI = securityDoor.gameObject;
        tps.securityHacking_UI = securityHacking.gameObject;
        tps.dataTransfer_UI = dataTransfer.gameObject;
        tps.cameraDisable_UI = cameraDisable.gameObject;
        tps.fileStealing_UI = stealing.gameObject;
        tps.crouch_Button = crouch;
        tps.stand_Button = stand;
        tps.action_Button = action;
        tps.door_Button = door;
        tps.hackDoorButton = hackDoor;
        tps.securityHacking_Button = securityHackingButton;
        tps.dataTransfer_Button = dataTransferButton;
        tps.cameraDisable_Button = cameraDisableButton;
        tps.fileSteal_Button = fileStealButton;
        tps.visibilityBg_Image = visibilityBg;
        // This reuses the sprite set on VisibilityBg, alongside a separate red one.
        tps.greenBgBar_Sprite = visibilityBg.sprite;
        tps.redBgBar_Sprite = new Sprite("RedBar");
        tps.whiteProgressBar_Image = visibilityBar;
        tps.visibilityText = visibilityText;
        tps.lockMainObject = lockObject;
        tps.lockCamera = lockCamera;
        tps.lockMainCanvas = lockCanvas;
        tps.lockPinScript = lockPin;
        tps.difficultyManagerScript = difficulty;
        tps.pinHitScript = pinHit;
        tps.securityDoor_Script = securityDoor;
        tps.securityHacking_Script = securityHacking;
        tps.dataTransfer_Script = dataTransfer;
        tps.cameraDisableScript = cameraDisable;
        tps.elevatorWorking_Script = elevator;
        tps.stealingFiles_Script = stealing;
        tps.Enemies = roofGuards.Select(g => g.gameObject).ToArray();
        tps.button = click;
        tps.stayInvisible_Clip = Sound("StayInvisible", player);
        tps.stand_Sprite = new Sprite("Stand");
        tps.sit_Sprite = new Sprite("Sit");

        fpsScript.fpsPlayer = fpsPlayer.AddComponent<FPSPlayer>();
        fpsScript.gamePlayScript = game;
        fpsScript.gameOverScript = gameOver;
        fpsScript.currentBulletsLeft = bulletsText;
        fpsScript.fpsCamera = fpsCameraComponent;
        fpsScript.tpsCamera = tpsCameraComponent;
        fpsScript.crossheir = crosshair;
        // The white crosshair is the sprite the crosshair image was built with.
        fpsScript.whiteCrossheir = crosshair.sprite;
        fpsScript.redCrossheir = new Sprite("RedCrosshair");
        fpsScript.fps_UI = fpsUI;
        fpsScript.tps_UI = tpsUI;
        fpsScript.playerAudioSource_Component = Sound("FPSAudio", fpsPlayer);
        fpsScript.playerDeathSound = new AudioClip("PlayerDeath");
        // The first-person health here is 10, while guards and the policeman use 100.
        fpsScript.maxHealth = 10;
        fpsScript.bloodDemage_Sprite = blood;
        fpsScript.playerWeapon = weapons;
        fpsScript.weaponSelectionScript = weaponSelection;
        fpsScript.fps_Player_camera = fpsCameraRig;
        fpsScript.fps_Player = fps;
        fpsScript.tps_Player = player;

        // These back-references close the loop: each hacking panel script holds the same TPS that
        // holds them.
        securityDoor.myTps = tps;
        securityDoor.col1 = columns[0];
        securityDoor.col2 = columns[1];
        securityDoor.col3 = columns[2];
        securityDoor.col1Image = numbers[0];
        securityDoor.col2Image = numbers[1];
        securityDoor.col3Image = numbers[2];
        securityDoor.Security_Number = Sprites("Number", 0, 8);
        securityDoor.typing = Sound("Typing", securityDoor.gameObject);
        securityDoor.finalNumber = Sound("FinalNumber", securityDoor.gameObject);
        securityHacking.myTps = tps;
        dataTransfer.myTps = tps;
        cameraDisable.myTps = tps;
        stealing.myTps = tps;
    }
}
