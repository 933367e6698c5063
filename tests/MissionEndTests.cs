/*
 * Drives whole gameplay sessions through the end of a mission and checks what the game leaves
 * behind. The checks cover saved preferences, the shared GameConstants flags, audio sources, which
 * objects are active and the ad log lines. Each fact starts from Session.Playing, so a level is
 * already past its objective dialog with fresh prefs and flags. A fact then taps GameOverScript
 * handlers, walks the player into zones or waits out timers. Because PlayerPrefs and GameConstants
 * are static, a fact reads them right after the Play call that changed them.
 */
using static Session;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionEndTests
{
    /// <summary>
    /// Reads the game-over heading by the name of the sprite on the Title image, which is how the
    /// win and failure titles are told apart.
    /// </summary>
    static string Title => Session.Find("Title").GetComponent<Image>().sprite.name;
    static AudioSource Audio(string name) => Session.Find(name).GetComponent<AudioSource>();

    [Fact]
    public void SuccessPaysUnlocksAndShowsTheWinDialog()
    {
        // Level 4 with 100 coins already saved. A win must add 240, so the saved total is 340
        // while the dialog's PriceText shows only the 240 earned.
        Session game = Playing(4, ("pricemoney", 100));
        string log = game.Play("tap GameOverScript MissionSuccessful");
        Assert.Equal(340, PlayerPrefs.GetInt("pricemoney"));
        Assert.Equal("240", Session.Find("PriceText").GetComponent<Text>().text);
        // A win advances LevelNo from 4 to 5, raises unlocklevel to the same 5 and sets
        // isLevelComplete, all in one call.
        Assert.Equal((5, 5, true), (GameConstants.LevelNo, PlayerPrefs.GetInt("unlocklevel"), GameConstants.isLevelComplete));
        Assert.True(Audio("GameOverAudio").isPlaying && Audio("GameOverAudio").loop && Audio("GameMusic").mute);
        Assert.Equal("MissionCompleteMusic", Audio("GameOverAudio").clip.name);
        Assert.True(Shown("GameOverDialog") && Shown("NextButton") && !Shown("HUD") && !Shown("TPSControls"));
        Assert.Equal("MissionComplete", Title);
        // Ads are on here because the remove-ads preference is unset.
        Assert.Contains("[Ads] show banner", log);
        Assert.Contains("[Ads] show interstitial-selection", log);
        Assert.False(Shown("RateUsDialog"));
    }

    [Fact]
    public void UnlockIsNeverLoweredAndThereIsNoNextAfterTheLastLevel()
    {
        // Last level, with the remove-ads preference set to 1, so no ad line may appear. Unlock
        // goes from 8 to 11, one past the level just won.
        Session game = Playing(10, ("unlocklevel", 8), (MoPubAds._RemoveAdString, 1));
        Assert.DoesNotContain("[Ads] show", game.Play("tap GameOverScript MissionSuccessful"));
        Assert.Equal(11, PlayerPrefs.GetInt("unlocklevel"));
        Assert.False(Shown("NextButton"));
        // A win on level 3 would unlock 4, but the saved 8 is higher and must stay.
        Playing(3, ("unlocklevel", 8)).Play("tap GameOverScript MissionSuccessful");
        Assert.Equal(8, PlayerPrefs.GetInt("unlocklevel"));
    }

    [Fact]
    public void EveryThirdWinAsksForARatingUntilRated()
    {
        // A stored rateus count of 1 gives no dialog on this win. A count of 2 shows it and resets
        // the count to 0, and israted set to 1 suppresses it.
        Session game = Playing(2, ("rateus", 1));
        game.Play("tap GameOverScript MissionSuccessful");
        Assert.False(Shown("RateUsDialog"));
        Playing(2, ("rateus", 2)).Play("tap GameOverScript MissionSuccessful");
        Assert.True(Shown("RateUsDialog"));
        Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
        Playing(2, ("rateus", 2), ("israted", 1)).Play("tap GameOverScript MissionSuccessful");
        Assert.False(Shown("RateUsDialog"));
    }

    [Fact]
    public void FailureShowsTheTitleOfTheFirstFlagSetAfterTheDelay()
    {
        (bool killed, bool seen, bool alerted, bool agent, string title)[] cases =
        {
            (true, true, true, true, "PlayerKilled"), (false, true, true, true, "PlayerVisible"),
            (false, false, true, true, "EnemyAlerted"), (false, false, false, true, "AgentKilled"), (false, false, false, false, "GameOver"),
        };
        // The cases run from the highest priority to the lowest: killed, then seen, then alerted,
        // then agent killed. The first true flag picks the title, and GameOver is used when none
        // is set.
        foreach (var c in cases)
        {
            Session game = Playing(2);
            (GameConstants.isPlayerKilled, GameConstants.isPlayerVisible, GameConstants.isEnemyAlerted, GameConstants.isAgentKilled) = (c.killed, c.seen, c.alerted, c.agent);
            // Opens the lock first so the failure path must also hide the lock canvas, the lock
            // and its sounds.
            game.Play("tap TPS UnlockTheDoor", "tap GameOverScript MissionFailed 1");
            Assert.Equal("0", Session.Find("PriceText").GetComponent<Text>().text);
            Assert.Equal(c.seen || c.alerted, Audio("Alarm").isPlaying);
            Assert.True(Audio("GameOverAudio").isPlaying && Audio("GameMusic").mute && Shown("TPSCamera"));
            Assert.Equal("MissionFailedSound", Audio("GameOverAudio").clip.name);
            Assert.False(Shown("HUD") || Shown("TPSControls") || Shown("LockCanvas") || Shown("Lock") || Shown("LockSounds"));
            // The failure dialog must appear between 0.9 s and 1.0 s after the call, not at once.
            game.Play("wait 0.9");
            Assert.False(Shown("GameOverDialog"));
            game.Play("wait 0.1");
            Assert.True(Shown("GameOverDialog") && !Shown("NextButton"));
            Assert.Equal(c.title, Title);
            Assert.False(GameConstants.isPlayerKilled);
        }
    }

    [Fact]
    public void TheDialogButtonsLeaveAndClearTheFlags()
    {
        Session game = Playing(3);
        game.Play("tap GameOverScript MissionSuccessful", "tap GameOverScript NextButton_OnClick", "wait 0.1");
        Assert.Equal("MainMenu", Engine.loadedScene);
        Assert.True(Shown("LevelSelectionUI") && !Shown("MainMenuUI"));
        Assert.Equal(Session.Find("LevelButton4").transform.position, Session.Find("HighLighter").transform.position);
        // Session starts goToHome as true, so Next must clear it as well as isLevelComplete. The
        // highlighter on LevelButton4 is level 3 plus one.
        Assert.False(GameConstants.isLevelComplete || GameConstants.goToHome);

        game = Playing(3);
        game.Play("tap GameOverScript MissionSuccessful", "tap GameOverScript RestartButton_OnClick", "wait 0.1");
        Assert.True(Shown("Level3"));
        Assert.False(GameConstants.isLevelComplete);
        GameConstants.isPlayerVisible = GameConstants.isGameOver = true;
        // Restart after a failure must also clear the failure flags that were set by hand just
        // above.
        game.Play("tap GameOverScript MissionFailed 0", "tap GameOverScript RestartButton_OnClick", "wait 0.1");
        Assert.True(Shown("Level3"));
        Assert.False(GameConstants.isPlayerVisible || GameConstants.isGameOver);
        game.Play("tap GameOverScript HomeButton_OnClick", "wait 0.1");
        Assert.True(Shown("MainMenuUI") && GameConstants.goToHome);

        game = Playing(2, ("rateus", 2));
        game.Play("tap GameOverScript MissionSuccessful", "tap GameOverScript Cancel_Button_OnClick");
        Assert.False(Shown("RateUsDialog"));
        game = Playing(2, ("rateus", 2));
        string log = game.Play("tap GameOverScript MissionSuccessful", "tap GameOverScript Review_Button_OnClick");
        // Review sends the player to the store page and records israted = 1, which stops later
        // rating prompts.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", log);
        Assert.Equal(1, PlayerPrefs.GetInt("israted"));
        Assert.False(Shown("RateUsDialog"));
    }

    [Fact]
    public void FinishZonesSucceedOnceASecondLater()
    {
        // Each pair is a level and the trigger object that finishes it.
        foreach (var (level, zone) in new[] { (2, "Level2Zone"), (3, "Level3Zone"), (7, "PrisonZone"), (8, "Elevator2Zone"), (10, "Level10Zone") })
        {
            Session game = Playing(level);
            // Within 0.9 s of entry the zone has already deactivated itself, so it cannot fire
            // twice, but the win has not yet happened.
            game.Play("move Player " + zone, "wait 0.9");
            Assert.False(GameConstants.isLevelComplete);
            Assert.False(Session.Find(zone).activeSelf);
            // By about 1.1 s the win has landed. Prefs start empty, so 0 + 240 gives the 240
            // saved.
            game.Play("wait 0.2", "wait 2");
            Assert.Equal(level + 1, GameConstants.LevelNo);
            Assert.Equal(240, PlayerPrefs.GetInt("pricemoney"));
        }
    }

    [Fact]
    public void TheElevatorFadesOutMovesThePlayerAndFadesBack()
    {
        // Level 8 holds the elevator trigger.
        Session game = Playing(8);
        Image black = Session.Find("ElevatorBlack").GetComponent<Image>();
        // At 0.4 s the black overlay is on and more than 30% opaque, and the trigger is already
        // off.
        game.Play("move Player ElevatorZone", "wait 0.4");
        Assert.True(black.gameObject.activeSelf && black.color.a > 0.3f);
        Assert.False(Session.Find("ElevatorZone").activeSelf);
        // By 1.9 s the player stands on the elevator spawn point, and by 2.9 s the overlay is
        // faded to about zero and hidden.
        game.Play("wait 1.5");
        Assert.Equal(Session.Find("ElevatorSpawnPoint").transform.position, Session.Find("Player").transform.position);
        game.Play("wait 1");
        Assert.False(black.gameObject.activeSelf);
        Assert.True(black.color.a <= 0.01f);
    }
}
