/*
 * Exercises the lock-picking rules in the GamePlay scene at level 2, where tapping UnlockTheDoor
 * opens the lock. Tags reads the tags of LockManagerScript.Pins in order. Push moves the lockpick
 * under a pin with a given tag and presses the pick button. The facts use these helpers to check
 * how each difficulty tags its bad pins, the order in which pins count and the reset after a wrong
 * pin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lock's rules, played through the GamePlay scene's lock.</summary>
public class LockTests
{
    /// <summary>
    /// Half a second of play before the tap, then 0.2 s for the lock to open.
    /// </summary>
    static Session OpenLock()
    {
        Session game = new Session("GamePlay", 2);
        game.Play("wait 0.5", "tap TPS UnlockTheDoor", "wait 0.2");
        return game;
    }

    static string[] Tags() => Session.Get<LockManagerScript>().Pins.Select(p => p.tag).ToArray();

    /// <summary>Puts the pick under the pin with the tag and pushes it.</summary>
    static void Push(Session game, string tag)
    {
        // Pins at or above local y 3 are passed over, so a pin that has risen is not picked again
        // and the next pin with the same tag is used.
        string pin = Session.Get<LockManagerScript>().Pins.First(p => p.tag == tag && p.transform.localPosition.y < 3).name;
        game.Play("move Lockpick " + pin, "tap PinHitScript Pick_Button_OnClick", "wait 0.3");
    }

    [Fact]
    public void EachDifficultyTagsDistinctBadPinsAndStoredOnesAreReused()
    {
        OpenLock();
        VariableManager vman = Session.Get<VariableManager>();
        Assert.Equal("Newbie", vman.difficulty);
        Assert.Single(Tags(), "BadPin1");
        string[] names = { "Newbie", "Apprentice", "Pioneer", "Professional", "Master" };
        DifficultyManagerScript difficulty = Session.Get<DifficultyManagerScript>();
        // Going from Master down to Newbie, each difficulty with n bad pins tags BadPin1 to
        // BadPin{n} once each, and the other 5 - n pins are GoodPin.
        for (int bad = 5; bad >= 1; bad--)
        {
            difficulty.ChangeDifficulty(names[bad - 1]);
            difficulty.SetDifficulty(names[bad - 1]);
            for (int n = 1; n <= bad; n++) Assert.Single(Tags(), "BadPin" + n);
            if (bad < 5) Assert.Equal(5 - bad, Tags().Count(t => t == "GoodPin"));
        }
        // A stored theBadPin1 of 2 puts BadPin1 at index 2 under SetNewbie. An out-of-range
        // theBadPin2 of 99 is then redrawn by SetApprentice, 40 times over, without ever moving
        // BadPin1 or duplicating BadPin2.
        vman.theBadPin1 = 2;
        Session.Get<LockManagerScript>().SetNewbie();
        Assert.Equal(new[] { "GoodPin", "GoodPin", "BadPin1", "GoodPin", "GoodPin" }, Tags());
        for (int draw = 0; draw < 40; draw++)
        {
            vman.theBadPin2 = 99;
            Session.Get<LockManagerScript>().SetApprentice();
            Assert.Equal("BadPin1", Tags()[2]);
            Assert.Single(Tags(), "BadPin2");
        }
    }

    [Fact]
    public void PinsCountInTheDifficultysOrderAndFiveOpenTheLock()
    {
        Session game = OpenLock();
        LockPinScript lockPin = Session.Get<LockPinScript>();
        DifficultyManagerScript difficulty = Session.Get<DifficultyManagerScript>();
        difficulty.ChangeDifficulty("Master");
        difficulty.SetDifficulty("Master");
        // Pushing BadPin4 first is out of order; the 1.2 s wait covers the time before the pick
        // can be used again.
        Push(game, "BadPin4");
        Assert.Equal("Master", Session.Get<VariableManager>().difficulty);
        game.Play("wait 1.2");
        // On Master, BadPin5 down to BadPin2 count as four locked pins, and BadPin1 as the fifth
        // opens the bolt, hides the lockpick and plays the bolt sound.
        for (int n = 5; n >= 2; n--) Push(game, "BadPin" + n);
        Assert.Equal(4, lockPin.lockedPins);
        Push(game, "BadPin1");
        Assert.True(lockPin.boltAnim.enabled);
        Assert.False(Session.Find("Lockpick").activeSelf);
        Assert.True(Session.Find("BoltSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ABadPinTooEarlyResetsThePinsAndKeepsTheSameBadPins()
    {
        Session game = OpenLock();
        LockPinScript lockPin = Session.Get<LockPinScript>();
        string[] before = Tags();
        // On Newbie a GoodPin counts first. BadPin1 right after it drops the count to 0, plays the
        // reset sound, returns every pin to local y 2.41 and keeps the tags; the pick is unusable
        // until about 1.2 s later.
        Push(game, "GoodPin");
        Assert.Equal(1, lockPin.lockedPins);
        Push(game, "BadPin1");
        Assert.Equal(0, lockPin.lockedPins);
        Assert.True(Session.Find("PinResetSound").GetComponent<AudioSource>().isPlaying);
        Assert.All(Session.Get<LockManagerScript>().Pins, p => Assert.Equal(2.41f, p.transform.localPosition.y, 3));
        Assert.Equal(before, Tags());
        Assert.False(Session.Get<PinHitScript>().isUseable);
        game.Play("wait 1.2");
        Assert.True(Session.Get<PinHitScript>().isUseable);
    }
}
