/*
 * Checks the main menu, level selection, store and purchase handling. MainMenu starts from the
 * Splash scene with the given saved values and waits 2.1 s to reach the menu. The facts then tap
 * menu methods or press keys through Play, and read PlayerPrefs, Shown objects, Engine state and
 * the log, where ads, analytics, URL opens and quitting appear as lines of text.
 */
using static Session;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>The main menu, loaded from the splash with the given saved values.</summary>
    static Session MainMenu(params (string key, int value)[] prefs)
    {
        Session game = new Session("Splash", 1, prefs);
        game.Play("wait 2.1");
        return game;
    }


    [Fact]
    public void FirstLaunchStoresCoinsShowsAdsAndReportsTheScreen()
    {
        string log = MainMenu().Log;
        // With no coins stored, reaching the menu stores 500 in pricemoney.
        Assert.Equal(500, PlayerPrefs.GetInt("pricemoney"));
        Assert.Contains("[Ads] show banner", log);
        Assert.Contains("[Ads] load interstitial-start", log);
        Assert.Contains("[Analytics] design Screen: MainMenu", log);
        Assert.True(Shown("RemoveAdsButton") && Shown("BulletButton") && Shown("MainMenuUI"));
    }

    [Fact]
    public void StoredValuesHideAdsAndButtonsAndRefillAZeroBalance()
    {
        // A stored 0 is refilled to 500 as well. Remove-ads at 1 silences every ads line and hides
        // its button, and unlimitedbullets at 1 hides the bullet button.
        string log = MainMenu(("pricemoney", 0), (MoPubAds._RemoveAdString, 1), ("unlimitedbullets", 1)).Log;
        Assert.Equal(500, PlayerPrefs.GetInt("pricemoney"));
        Assert.DoesNotContain("[Ads]", log);
        Assert.False(Shown("RemoveAdsButton"));
        Assert.False(Shown("BulletButton"));
    }

    [Fact]
    public void BackFromAWonLevelOpensLevelSelection()
    {
        // With goToHome cleared and LevelNo 3 set before any play, the menu opens on level
        // selection with the highlighter on LevelButton3 instead of on the main menu.
        Session game = new Session();
        GameConstants.goToHome = false;
        GameConstants.LevelNo = 3;
        game.Play("wait 2.1", "wait 0.1");
        Assert.True(Shown("LevelSelectionUI"));
        Assert.False(Shown("MainMenuUI") || Shown("PlayerMainMenu"));
        Assert.Equal(Session.Find("LevelButton3").transform.position, Session.Find("HighLighter").transform.position);
    }

    [Fact]
    public void EscapeOpensTheExitDialogNoClosesItYesQuits()
    {
        Session game = MainMenu();
        // Escape plays the click, opens the exit dialog and shows the start interstitial; No
        // closes the dialog, and Yes logs Application.Quit and sets Engine.quitRequested.
        string log = game.Play("key Escape");
        Assert.Contains("[Ads] show interstitial-start", log);
        Assert.True(Shown("ExitDialog"));
        Assert.True(Session.Find("ButtonClick").GetComponent<AudioSource>().isPlaying);
        game.Play("tap MainMenuScript Exit_No_OnClick");
        Assert.False(Shown("ExitDialog"));
        Assert.Contains("Application.Quit", game.Play("tap MainMenuScript Exit_Yes_OnClick"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void AdFreeEscapeShowsNoInterstitial()
    {
        Session game = MainMenu((MoPubAds._RemoveAdString, 1));
        // With ads removed, Escape still opens the dialog but logs nothing from ads.
        Assert.DoesNotContain("[Ads]", game.Play("key Escape"));
        Assert.True(Shown("ExitDialog"));
    }

    [Fact]
    public void MoreAppsOpensTheDevelopersStorePage()
    {
        // Only the prefix of the developer store page address is checked.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=", MainMenu().Play("tap MainMenuScript MoreApps_Button_OnClick"));
    }

    [Fact]
    public void LevelSelectionShowsLevelsAndLoadsAnUnlockedOne()
    {
        // unlocklevel 2 makes level 2 selectable: selecting it moves the highlighter, shows
        // LevelPreview2 with no lock overlay and disables MainMenuScript.
        Session game = MainMenu(("unlocklevel", 2));
        game.Play("tap MainMenuScript Next_Button_OnClick", "tap LevelSelectionScript LevelNumber_Selected 2");
        Assert.False(Session.Get<MainMenuScript>().enabled);
        Assert.Equal(Session.Find("LevelButton2").transform.position, Session.Find("HighLighter").transform.position);
        Assert.Equal("LevelPreview2", Session.Find("LevelPreview").GetComponent<Image>().sprite.name);
        Assert.False(Shown("LockOverlay"));
        // Select shows one loading dot at once and three after two seconds, and the GamePlay scene
        // loads with LevelNo 2 after about four.
        game.Play("tap LevelSelectionScript Select_Button_OnClick");
        Assert.True(Shown("LoadingDot1") && !Shown("LoadingDot2"));
        game.Play("wait 2");
        Assert.True(Shown("LoadingDot3") && !Shown("LoadingDot4"));
        game.Play("wait 2");
        Assert.Equal("GamePlay", Engine.loadedScene);
        Assert.Equal(2, GameConstants.LevelNo);
    }

    [Fact]
    public void ALockedLevelShowsTheLockedDialogAndBackOrEscapeReturns()
    {
        Session game = MainMenu();
        // With no unlocklevel stored, level 4 shows the lock overlay, and Select opens the locked
        // dialog instead of loading.
        game.Play("tap MainMenuScript Next_Button_OnClick", "tap LevelSelectionScript LevelNumber_Selected 4");
        Assert.True(Shown("LockOverlay"));
        game.Play("tap LevelSelectionScript Select_Button_OnClick");
        Assert.True(Shown("LockedDialog"));
        Assert.False(Shown("Loading"));
        game.Play("tap LevelSelectionScript Ok_Button_OnClick");
        Assert.False(Shown("LockedDialog"));
        // Escape from level selection returns to the main menu and re-enables MainMenuScript
        // without opening the exit dialog.
        game.Play("key Escape");
        Assert.True(Shown("MainMenuUI") && Shown("PlayerMainMenu") && !Shown("LevelSelectionUI") && !Shown("ExitDialog"));
        Assert.True(Session.Get<MainMenuScript>().enabled);
        game.Play("tap MainMenuScript Next_Button_OnClick", "tap LevelSelectionScript Back_Button_OnClick");
        Assert.True(Shown("MainMenuUI") && !Shown("LevelSelectionUI"));
    }

    [Fact]
    public void TheStoreOpensAndClosesFromLevelSelectionAndFromPlay()
    {
        Session game = MainMenu();
        // The store opens from level selection and from GamePlay, and each has its own back
        // method.
        game.Play("tap MainMenuScript Next_Button_OnClick", "tap LevelSelectionScript StoreButton_OnClick");
        Assert.True(Shown("Store"));
        game.Play("tap StoreSceneScript BackToLevelSelection");
        Assert.False(Shown("Store"));
        game = new Session("GamePlay", 2);
        game.Play("wait 0.1", "tap GamePlayScript StoreButton");
        Assert.True(Shown("Store"));
        game.Play("tap GamePlayScript StoreBack_Button_OnClick");
        Assert.False(Shown("Store"));
    }

    [Fact]
    public void PurchasesRemoveAdsAndGiveUnlimitedBullets()
    {
        Session game = MainMenu();
        // A removead success tapped through Play only logs that a billing service is needed and
        // leaves the remove-ads pref at 0; calling onSuccess directly does the work.
        Assert.Contains("only a billing service", game.Play("tap IApPurchaseHandler onSuccess com.war.escape.removead"));
        Assert.Equal(0, PlayerPrefs.GetInt(MoPubAds._RemoveAdString));
        // An unknown product id writes nothing, so PlayerPrefs still holds a single entry.
        Session.Get<IApPurchaseHandler>().onSuccess("com.other.product");
        Assert.Single(PlayerPrefs.All);
        // Remove ads stores 1, saves the prefs, destroys the banner and hides its button;
        // unlimited bullets hides its button within 0.1 s.
        Session.Get<IApPurchaseHandler>().onSuccess("com.war.escape.removead");
        Assert.Equal(1, PlayerPrefs.GetInt(MoPubAds._RemoveAdString));
        Assert.Contains("PlayerPrefs saved", game.Log);
        Assert.Contains("[Ads] destroy banner", game.Log);
        Assert.False(Shown("RemoveAdsButton"));
        Session.Get<IApPurchaseHandler>().onSuccess("com.war.escape.unlimitedbullets");
        game.Play("wait 0.1");
        Assert.False(Shown("BulletButton"));

        // In GamePlay both purchases hide their buttons and raise every weapon's ammo to 999
        // within 0.1 s.
        game = new Session("GamePlay", 2);
        game.Play("wait 0.1");
        Session.Get<IApPurchaseHandler>().onSuccess("com.war.escape.removead");
        Session.Get<IApPurchaseHandler>().onSuccess("com.war.escape.unlimitedbullets");
        game.Play("wait 0.1");
        Assert.False(Session.Find("RemoveAdsButton").activeSelf || Session.Find("BulletButton").activeSelf);
        Assert.All(Session.Get<GamePlayScript>().allWeapon, w => Assert.Equal(999, w.GetComponent<WeaponBehavior>().ammo));
    }

    [Fact]
    public void TheMainMenuCharacterSwapsItsIdleAnimationsEveryFiveSeconds()
    {
        Session game = MainMenu();
        Animator animator = Session.Find("PlayerMainMenu").GetComponent<Animator>();
        // The menu character switches its idle parameter every five seconds: simpleidle is set by
        // 5.1 s, and 5 s later idle is set again.
        game.Play("wait 5.1");
        Assert.True(animator.GetBool("simpleidle") && !animator.GetBool("idle"));
        game.Play("wait 5");
        Assert.True(animator.GetBool("idle") && !animator.GetBool("simpleidle"));
    }
}
