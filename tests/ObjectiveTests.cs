/*
 * Checks the mission objectives, which are the lock-picking door, the security-door column puzzle,
 * the timed hacking bars and the action zones. Each fact starts a level through Session.Playing.
 * It moves the player or lockpick onto trigger objects, taps TPS or PinHitScript handlers and
 * waits set times. It then checks which UI is shown, component state and door rotations. Timings
 * are checked as windows between waits, so each wait length fixes how early or late a step may
 * happen.
 */
using static Session;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObjectiveTests
{

    /// <summary>
    /// OrderBy on a bool puts false first and keeps the original order among equals. Every ordinary
    /// pin is pushed before the BadPin1 pin, and each push is a move, a Pick tap and 0.3 s of
    /// settling.
    /// </summary>
    static void PushAllInOrder(Session game)
    {
        foreach (GameObject pin in Session.Get<LockManagerScript>().Pins.OrderBy(p => p.tag == "BadPin1").ToList())
            game.Play("move Lockpick " + pin.name, "tap PinHitScript Pick_Button_OnClick", "wait 0.3");
    }

    [Fact]
    public void PickingTheLockOpensTheDoorAndResetsTheLock()
    {
        // Level 7 holds the lock-picked door.
        Session game = Playing(7);
        game.Play("move Player CrackDoor", "wait 0.1");
        Assert.True(Shown("DoorButton"));
        game.Play("tap TPS UnlockTheDoor", "wait 0.1");
        Assert.True(Shown("Lock") && Shown("LockCanvas") && Shown("LockCamera"));
        Assert.False(Shown("TPSCamera") || Shown("TPSControls") || Shown("WeaponButton") || Shown("HintButton"));
        Assert.Equal("Newbie", Session.Get<VariableManager>().difficulty);
        PushAllInOrder(game);
        // After all pins are pushed, the bolt animation runs and the lockpick hides.
        Assert.True(Session.Get<LockPinScript>().boltAnim.enabled && !Shown("Lockpick"));
        AudioSource crack = Session.Find("DoorCrackSound").GetComponent<AudioSource>();
        Assert.False(crack.isPlaying);
        // The crack sound must start within 0.8 s, then the door's collider, blocker and button go
        // away, and third-person control returns by 2.8 s.
        game.Play("wait 0.8");
        Assert.True(crack.isPlaying);
        game.Play("wait 2");
        Assert.False(Session.Find("CrackDoor").GetComponent<BoxCollider>().enabled || Shown("CrackDoorBlock") || Shown("DoorButton"));
        Assert.True(Shown("TPSCamera") && Shown("TPSControls") && !Shown("LockCanvas"));
        // The lock then resets, with the pick back, one new BadPin1 pin, a bad-pin index from 0 to
        // 3 and the Pick button usable again.
        game.Play("wait 2.4");
        Assert.True(Session.Find("Lockpick").activeSelf && !Shown("Lock"));
        Assert.Single(Session.Get<LockManagerScript>().Pins, p => p.tag == "BadPin1");
        Assert.InRange(Session.Get<VariableManager>().theBadPin1, 0, 3);
        Assert.True(Session.Get<PinHitScript>().isUseable);
        game.Play("wait 3");
        // Some 8 s after the last pin the door leaf has turned to 270 degrees.
        Assert.Equal(270, Session.Find("CrackDoorLeaf").transform.eulerAngles.y, 0);
    }

    [Fact]
    public void LeavingTheLockResetsThePinsAndAFragilePickSnapsAtItsStamina()
    {
        Session game = Playing(7);
        game.Play("move Player CrackDoor", "tap TPS UnlockTheDoor", "wait 0.1");
        VariableManager vman = Session.Get<VariableManager>();
        // Makes the pick fragile. Every pin touch adds one point of damage, and the third touch
        // snaps it, so damage returns to 0 and the snap sound plays.
        vman.pickBreaks = true;
        game.Play("move Lockpick Pin1", "move Lockpick Pin2");
        Assert.Equal(2, vman.lockpickDamage);
        Assert.Equal("Door Cracking", Session.Find("DifficultyText").GetComponent<Text>().text);
        game.Play("move Lockpick Pin3");
        Assert.Equal(0, vman.lockpickDamage);
        Assert.True(Session.Find("SnapSound").GetComponent<AudioSource>().isPlaying);
        game.Play("tap PinHitScript Pick_Button_OnClick", "tap TPS LockBackButton");
        Assert.False(Shown("LockCanvas") || Shown("LockCamera"));
        Assert.True(Shown("TPSControls") && Shown("TPSCamera") && Shown("WeaponButton"));
        // Leaving the lock must return every pin to its rest height of 2.41.
        Assert.All(Session.Get<LockManagerScript>().Pins, p => Assert.Equal(2.41f, p.transform.localPosition.y, 3));
    }

    [Fact]
    public void TheSecurityDoorsColumnsStopInTurnAndTheDoorOpens()
    {
        // Level 2 holds the hacked security door.
        Session game = Playing(2);
        game.Play("move Player HackDoor", "wait 0.1");
        Assert.True(Shown("HackDoorButton"));
        game.Play("tap TPS HackingScurityDoor", "wait 1");
        Assert.True(Shown("SecurityDoorHacking") && !Shown("TPSControls"));
        Assert.NotEqual(0, Session.Find("Column1").GetComponent<RawImage>().uvRect.y);
        // Three seconds after the tap the first column has stopped and shows a number, and the
        // next column runs. Each later column stops 1.5 s after the one before.
        game.Play("wait 2");
        Assert.True(Shown("Number1") && !Shown("Column1") && Shown("Column2"));
        Assert.StartsWith("Number", Session.Find("Number1").GetComponent<Image>().sprite.name);
        game.Play("wait 1.5");
        Assert.True(Shown("Number2") && Shown("Column3"));
        game.Play("wait 1.5");
        Assert.True(Shown("Number3") && Shown("SecurityDoorHacking"));
        // One second after the third number, the panel closes and the door is cleared, and 5 s
        // later its leaf sits at 290 degrees.
        game.Play("wait 1");
        Assert.False(Shown("SecurityDoorHacking") || Shown("HackDoorBlock") || Session.Find("HackDoor").GetComponent<BoxCollider>().enabled);
        Assert.True(Shown("TPSControls") && Shown("WeaponButton"));
        game.Play("wait 5");
        Assert.Equal(290, Session.Find("HackDoorLeaf").transform.eulerAngles.y, 0);
    }

    [Fact]
    public void EachHackingBarFillsInAboutSevenSecondsAndSucceeds()
    {
        // The level, the zone, the button, the TPS handler and the panel name for each timed
        // objective. The bar image is the panel name plus "Bar".
        foreach (var (level, zone, button, method, panel) in new[]
        {
            (1, "SecurityHackingZone", "SecurityHackingButton", "SecurityHacking_Button_OnClick", "SecurityHacking"),
            (4, "DataTransferZone", "DataTransferButton", "DataTransfer_Button_OnClick", "DataTransfer"),
            (5, "CameraDisableZone", "CameraDisableButton", "CameraDisabling_Button_OnClick", "CameraDisable"),
            (6, "FileStealZone", "FileStealButton", "FileStealing_Button_OnClick", "FileStealing"),
        })
        {
            Session game = Playing(level);
            game.Play("move Player " + zone, "wait 0.1");
            Assert.True(Shown(button));
            game.Play("tap TPS " + method, "wait 3");
            Assert.True(Shown(panel) && !Shown(button) && !Shown("TPSControls"));
            // A fill of 0.44 to 0.47 after 3 s is about 0.15 per second, which fills the bar in
            // roughly 6.4 to 6.8 s.
            Assert.InRange(Session.Find(panel + "Bar").GetComponent<Image>().fillAmount, 0.44f, 0.47f);
            game.Play("wait 3.7");
            // By 6.7 s after the tap the panel and zone are gone and the level is complete. The
            // next level is loaded within another second.
            Assert.False(Shown(panel) || Session.Find(zone).activeSelf);
            Assert.True(GameConstants.isLevelComplete && Shown("TPSControls"));
            game.Play("wait 1");
            Assert.Equal(level + 1, GameConstants.LevelNo);
        }
    }

    [Fact]
    public void ActionZonesAndLadderEndsShowTheActionButtonWhileInThem()
    {
        Session game = Playing(3);
        // Each zone, including both ends of the ladder, shows the one ActionButton while the
        // player is inside and hides it once the player is back at the level 3 spawn.
        foreach (string zone in new[] { "JumpOverZone", "ClimbUpZone", "StepUpZone", "LadderBottom", "LadderTop" })
        {
            game.Play("move Player " + zone, "wait 0.1");
            Assert.True(Shown("ActionButton"));
            game.Play("move Player SpawnPoint3");
            Assert.False(Shown("ActionButton"));
        }
    }
}
