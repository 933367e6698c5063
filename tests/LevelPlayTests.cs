/*
 * Plays the GamePlay scene level by level and checks the mission flow around combat: spawn point
 * and objective per level, the level 1 tutorial, pause, restart and home, the hint screen, weapon
 * and view switching, crouching, later objectives, the countdown and the visibility meter. Each
 * fact builds a session, sends command strings through Play, and asserts on objects found by name,
 * Shown, Time.timeScale, Engine.loadedScene and the GameConstants flags. Key/value pairs given to
 * the Session constructor are read by the level, as the 999 ammo with unlimitedbullets shows.
 * Flags written straight to GameConstants between Play calls change what later commands do.
 */
using static Session;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPlayTests
{

    [Fact]
    public void EachLevelStartsAtItsSpawnPointWithItsObjective()
    {
        // Objective texts indexed by level - 1; the spellings are the strings the scene shows and
        // must match exactly.
        string[] texts = { "Hack Security System", "Take Out Sniper", "Clearing Yards", "Transfer private Data", "Disable Secuirty Camera",
            "Steal Files From Office", "Clear Prison 1st Floor", "Get Your Agent from prison", "Secure the Agent", "Reach to the Helipad" };
        for (int level = 1; level <= 10; level++)
        {
            // Only level 3 gets unlimitedbullets, so it alone expects 999 ammo and every other
            // level expects 30.
            Session game = new Session("GamePlay", level, ("unlimitedbullets", level == 3 ? 1 : 0));
            string log = game.Play("wait 0.1");
            Transform player = Session.Find("Player").transform, spawn = Session.Find("SpawnPoint" + level).transform;
            Assert.Equal(spawn.position, player.position);
            // Only the yaw is compared, to two decimal places.
            Assert.Equal(spawn.eulerAngles.y, player.eulerAngles.y, 2);
            Assert.True(Shown("Level" + level));
            Assert.Equal(texts[level - 1], Session.Find("ObjectiveText").GetComponent<Text>().text);
            // Level 1 has no objective image; every other level shows one whose sprite is named
            // Objective plus the level number, for example Objective7.
            Assert.Equal(level != 1, Shown("ObjectiveImage"));
            if (level != 1) Assert.Equal("Objective" + level, Session.Find("ObjectiveImage").GetComponent<Image>().sprite.name);
            // Static scenery per level: Level1Static, Level2Static and Level4Static are hidden
            // only on their own level, Level6Static shows only on level 6, and HealthBarBg shows
            // only on level 10.
            Assert.Equal(level != 1, Shown("Level1Static"));
            Assert.Equal(level != 2, Shown("Level2Static"));
            Assert.Equal(level != 4, Shown("Level4Static"));
            Assert.Equal(level == 6, Shown("Level6Static"));
            Assert.Equal(level == 10, Shown("HealthBarBg"));
            // The level start is logged as an analytics progression event carrying the level
            // number.
            Assert.Contains("[Analytics] progression Start Level:" + level, log);
            Assert.All(Session.Get<GamePlayScript>().allWeapon, w => Assert.Equal(level == 3 ? 999 : 30, w.GetComponent<WeaponBehavior>().ammo));
        }
    }

    [Fact]
    public void TheFirstLevelsTutorialShowsSkipAfterThreeSeconds()
    {
        // Level 1 opens on the tutorial, with the skip, pause and objective dialog all hidden at
        // 0.1 s.
        Session game = new Session("GamePlay", 1);
        game.Play("wait 0.1");
        Assert.False(Shown("SkipButton") || Shown("PauseButton") || Shown("ObjectiveDialog"));
        Animation animation = Session.Get<AnimationHandler>().myAnimation;
        // At 1.6 s the camera animation plays at speed 1 and the TPS camera is still hidden; the
        // skip button appears by 3.1 s.
        game.Play("wait 1.5");
        Assert.Equal(1, animation["cameraAnimation"].speed);
        Assert.False(Shown("TPSCamera"));
        game.Play("wait 1.5");
        Assert.True(Shown("SkipButton"));
        // Skip swaps the tutorial camera for the TPS camera and opens the objective dialog.
        game.Play("tap GamePlayScript Skip");
        Assert.True(Shown("TPSCamera") && Shown("ObjectiveDialog") && !Shown("TutorialCamera") && !Shown("Tutorial"));
    }

    [Fact]
    public void OkClosesTheObjectiveAndShowsTheControls()
    {
        // A session from Playing has the objective already closed and the play controls shown; on
        // level 9 the prison agent is already running.
        Playing(2);
        Assert.False(Shown("ObjectiveDialog"));
        Assert.True(Shown("TPSControls") && Shown("WeaponButton") && Shown("PauseButton") && Shown("HintButton"));
        Playing(9);
        Assert.True(Session.Find("PrisonAgent").GetComponent<Animator>().GetBool("run"));
    }

    [Fact]
    public void PauseFreezesTimeAndHidesTheControlsUntilResume()
    {
        Session game = Playing(2);
        // Crouch is tapped right before pausing, so the 0.2 s swap from CrouchButton to
        // StandButton is held by the pause.
        game.Play("tap TPS CrouchButton_OnClick", "tap GamePlayScript Pause_Button_OnClick");
        string time = Session.Find("TimeText").GetComponent<Text>().text;
        // With timeScale at 0, the two-second wait leaves the timer text unchanged and
        // CrouchButton still active.
        game.Play("wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Session.Find("TimeText").GetComponent<Text>().text);
        Assert.True(Session.Find("CrouchButton").activeSelf && Shown("PauseDialog"));
        Assert.False(Shown("Crosshair") || Shown("TPSControls"));
        // Resume restores timeScale 1; within 1.1 s the crouch swap completes and the timer moves
        // on.
        game.Play("tap GamePlayScript Resume_Button_OnClick", "wait 1.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Crosshair") && Shown("StandButton") && !Shown("PauseDialog"));
        Assert.NotEqual(time, Session.Find("TimeText").GetComponent<Text>().text);
    }

    [Fact]
    public void RestartReplaysTheLevelAndHomeGoesToTheMainMenu()
    {
        Session game = Playing(4);
        // Flags set by hand before restarting must be cleared by the reload, along with the pause
        // flag and the time scale.
        GameConstants.isPlayerVisible = GameConstants.isGameOver = true;
        string log = game.Play("tap GamePlayScript Pause_Button_OnClick", "tap GamePlayScript Restart_Button_OnClick");
        // Restart shows the selection interstitial while ads have not been removed.
        Assert.Contains("[Ads] show interstitial-selection", log);
        game.Play("wait 0.1");
        Assert.Equal("GamePlay", Engine.loadedScene);
        Assert.True(Shown("Level4"));
        Assert.False(GameConstants.isPlayerVisible || GameConstants.isGameOver || GameConstants.isGamePause);
        Assert.Equal(1, Time.timeScale);
        // With the remove-ads pref at 1, Home shows no interstitial and loads MainMenu on its main
        // panel rather than level selection.
        PlayerPrefs.SetInt(MoPubAds._RemoveAdString, 1);
        log = game.Play("tap GamePlayScript Pause_Button_OnClick", "tap GamePlayScript Home_Button_OnClick", "wait 0.1");
        Assert.DoesNotContain("[Ads] show interstitial", log);
        Assert.Equal("MainMenu", Engine.loadedScene);
        Assert.True(Shown("MainMenuUI") && !Shown("LevelSelectionUI"));
        Assert.False(GameConstants.isGamePause);
    }

    [Fact]
    public void TheHintScreenHidesAndRestoresTheCurrentViewsControls()
    {
        Session game = Playing(2);
        // The hint screen hides the HUD, including whichever control set is in use, and Back
        // restores that same set: TPS controls in third person, FPS controls after switching.
        game.Play("tap ButtonsHintScript hint_Button_OnClick");
        Assert.True(Shown("HintScreen"));
        Assert.False(Shown("PauseButton") || Shown("WeaponButton") || Shown("HintButton") || Shown("TPSControls"));
        game.Play("tap ButtonsHintScript Back_Button_OnClick");
        Assert.True(Shown("PauseButton") && Shown("WeaponButton") && Shown("HintButton") && Shown("TPSControls") && !Shown("HintScreen"));
        game.Play("tap TPS SwitchToFPS", "tap ButtonsHintScript hint_Button_OnClick");
        Assert.False(Shown("FPSControls"));
        game.Play("tap ButtonsHintScript Back_Button_OnClick");
        Assert.True(Shown("FPSControls") && !Shown("TPSControls"));
    }

    [Fact]
    public void WeaponSelectionSwitchesWeaponsAndNightVisionInBothViews()
    {
        Session game = Playing(2);
        // Opening weapon selection hides the TPS controls. Picking ak47 here leaves the panel open
        // with M1911 still held, while m200 equips, closes the panel and brings the controls back.
        game.Play("tap WeaponSelectionScript WeaponSelection_Button_OnClick");
        Assert.True(Shown("WeaponSelection") && !Shown("TPSControls"));
        game.Play("tap WeaponSelectionScript SelectWeapon ak47");
        Assert.True(Shown("WeaponSelection") && Shown("TPSWeaponM1911"));
        game.Play("tap WeaponSelectionScript SelectWeapon m200");
        Assert.True(Shown("TPSWeaponM200") && !Shown("TPSWeaponM1911") && !Shown("WeaponSelection") && Shown("TPSControls"));
        Assert.Equal(("M200", 2), (GameConstants.weaponName, GameConstants.weaponIndex));
        // NightVision acts as a toggle. It is turned on here in third person and carried into
        // first person, so the tap after switching turns the FPS camera's effect off.
        game.Play("tap WeaponSelectionScript NightVision");
        Assert.True(Session.Find("TPSCamera").GetComponent<PostprocessStarter>().enabled);
        game.Play("tap TPS SwitchToFPS", "tap WeaponSelectionScript SelectWeapon mp5", "tap WeaponSelectionScript NightVision");
        Assert.True(Shown("MP5") && !Shown("M200"));
        Assert.Equal(("MP5", 1), (GameConstants.weaponName, GameConstants.weaponIndex));
        Assert.False(Session.Find("FPSCamera").GetComponent<PostprocessStarter>().enabled);
    }

    [Fact]
    public void SwitchingViewsCarriesPlaceWeaponAndNightVision()
    {
        Session game = Playing(2);
        game.Play("tap WeaponSelectionScript SelectWeapon mp5", "tap WeaponSelectionScript NightVision", "tap TPS SwitchToFPS");
        // Switching to FPS puts FPSPlayer at the player's position, hides Player, and carries the
        // chosen MP5 and the night vision across.
        Assert.Equal(Session.Find("Player").transform.position, Session.Find("FPSPlayer").transform.position);
        Assert.True(Shown("FPSControls") && !Shown("TPSControls") && !Shown("Player"));
        Assert.True(Shown("MP5") && !Shown("M1911"));
        Assert.True(Session.Find("FPSCamera").GetComponent<PostprocessStarter>().enabled);
        // The rig is given (20, 75, 0) so the switch back can show that only the yaw of 75 reaches
        // the player.
        Session.Find("FPSCameraRig").transform.eulerAngles = new Vector3(20, 75, 0);
        game.Play("tap WeaponSelectionScript SelectWeapon m1911", "tap WeaponSelectionScript NightVision", "tap FPS SwitchToTPS");
        Assert.True(Shown("Player") && Shown("TPSControls") && !Shown("FPS"));
        Vector3 angles = Session.Find("Player").transform.eulerAngles;
        // Angles are rounded to two decimals, and x and z are taken modulo 360 so that a reading
        // of 360 counts as 0.
        Assert.Equal((0f, 75f, 0f), ((float)System.Math.Round(angles.x, 2) % 360, (float)System.Math.Round(angles.y, 2), (float)System.Math.Round(angles.z, 2) % 360));
        Assert.True(Shown("TPSWeaponM1911") && !Shown("TPSWeaponMP5"));
        Assert.False(Session.Find("TPSCamera").GetComponent<PostprocessStarter>().enabled);
    }

    [Fact]
    public void CrouchAndStandSwapTheirButtonsAfterAFifthOfASecond()
    {
        Session game = Playing(2);
        // The crouch swap is delayed: right after the tap CrouchButton still shows, and by 0.2 s
        // StandButton has replaced it; standing swaps back the same way.
        game.Play("tap TPS CrouchButton_OnClick");
        Assert.True(Shown("CrouchButton"));
        game.Play("wait 0.2");
        Assert.True(Shown("StandButton") && !Shown("CrouchButton"));
        game.Play("tap TPS StandButton_OnClick", "wait 0.2");
        Assert.True(Shown("CrouchButton") && !Shown("StandButton"));
    }

    [Fact]
    public void LaterObjectivesShowAndSlideAwayAfterFourSeconds()
    {
        Session game = Playing(4);
        // Texts for the 2nd to 4th objectives, paired with the GamePlayScript methods under their
        // names as spelled; only texts[1] and texts[2] are compared.
        string[] texts = { "Find the Drug Truck of Gangster through Helicopter.", "Kill 5 Robbers and dont let them Escape.", "Now go and reached into the Garage" };
        string[] methods = { "Show_2nd_Objective", "Show_3rd_Objective", "Show_4td_Objective" };
        game.Play("tap GamePlayScript " + methods[0]);
        Assert.True(Shown("ObjectiveDialog"));
        // The dialog stays at x 0 for 3.8 s and has slid out to x 700 by 4.2 s.
        game.Play("wait 3.8");
        Assert.Equal(0, Session.Find("ObjectiveDialog").transform.localPosition.x);
        game.Play("wait 0.4");
        Assert.Equal(700, Session.Find("ObjectiveDialog").transform.localPosition.x, 1);
        for (int i = 1; i < 3; i++)
        {
            game.Play("tap GamePlayScript " + methods[i]);
            Assert.Equal(texts[i], Session.Find("ObjectiveText").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void TheCountdownTicksEachSecondAndFailsAtZero()
    {
        // Starting countdown per level, indexed by level - 1.
        string[] times = { "1:45", "2:45", "2:30", "3:00", "3:00", "3:00", "3:30", "5:00", "5:00", "2:00" };
        for (int level = 1; level <= 10; level++)
        {
            new Session("GamePlay", level).Play("wait 0.1");
            Assert.Equal(times[level - 1], Session.Find("TimeText").GetComponent<Text>().text);
        }
        Session game = Playing(10);
        // The countdown ticks in whole seconds: level 10 starts at 2:00, reads 1:59 after one
        // second and 1:50 after ten.
        game.Play("wait 1");
        Assert.Equal("1:59", Session.Find("TimeText").GetComponent<Text>().text);
        game.Play("wait 9");
        Assert.Equal("1:50", Session.Find("TimeText").GetComponent<Text>().text);
        game = Playing(1);
        // Level 1 has 1:45, that is 105 s. After a 105 s wait the game is not over; 2.1 s later it
        // is, with 0:00 on the timer, the game-over dialog shown and the GameOver title.
        game.Play("wait 105");
        Assert.False(GameConstants.isGameOver);
        game.Play("wait 2.1");
        Assert.True(GameConstants.isGameOver);
        Assert.Equal("0:00", Session.Find("TimeText").GetComponent<Text>().text);
        Assert.True(Shown("GameOverDialog"));
        Assert.Equal("GameOver", Session.Find("Title").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void AVisibilityZoneFillsTheMeterAndAFullMeterFailsAsSeen()
    {
        Session game = Playing(1);
        AudioSource warning = Session.Find("StayInvisible").GetComponent<AudioSource>();
        Image meter = Session.Find("VisibilityBar").GetComponent<Image>();
        // Just entering and leaving VisibilityZone starts the StayInvisible warning; it is stopped
        // by hand so the next check sees only a new start.
        game.Play("move Player VisibilityZone", "move Player SpawnPoint1");
        Assert.True(warning.isPlaying);
        warning.Stop();
        // Two seconds in the zone fill the meter to about 0.3 without restarting the warning, and
        // the text begins with 3; one second outside drains it to about 0.1.
        game.Play("move Player VisibilityZone", "wait 2");
        Assert.False(warning.isPlaying);
        Assert.Equal(0.3f, meter.fillAmount, 1);
        Assert.StartsWith("3", Session.Find("VisibilityText").GetComponent<Text>().text);
        game.Play("move Player SpawnPoint1", "wait 1");
        Assert.Equal(0.1f, meter.fillAmount, 1);
        // Four more seconds in the zone start the warning and switch the background to RedBar.
        // After 2.5 s more the player counts as seen and the game is over, with the meter already
        // back under 0.2.
        game.Play("move Player VisibilityZone", "wait 4");
        Assert.True(warning.isPlaying);
        Assert.Equal("RedBar", Session.Find("VisibilityBg").GetComponent<Image>().sprite.name);
        game.Play("wait 2.5");
        Assert.True(GameConstants.isPlayerVisible && GameConstants.isGameOver);
        Assert.True(meter.fillAmount < 0.2f);
        game.Play("wait 0.3");
        Assert.Equal("PlayerVisible", Session.Find("Title").GetComponent<Image>().sprite.name);

        game = Playing(1);
        // With the level already complete, the meter stays at 0 inside the zone.
        GameConstants.isLevelComplete = true;
        game.Play("move Player VisibilityZone", "wait 1");
        Assert.Equal(0, Session.Find("VisibilityBar").GetComponent<Image>().fillAmount);
    }
}
