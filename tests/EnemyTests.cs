/*
 * Checks guard behaviour in the GamePlay scene through xUnit facts. Each fact gets a session from
 * Playing or new Session, drives it with command strings such as "wait", "move", "tap" and "face"
 * passed to Play, and then asserts on components of objects found by name, animator booleans, the
 * static GameConstants flags and the text in game.Log. Session.Find and Shown are static, so
 * lookups are not tied to the game variable. Where a fact reassigns game, it sets flags such as
 * isLevelComplete or isDead on the new game before playing the moves that those flags should make
 * ineffective.
 */
using static Session;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    static Enemy Guard(string name) => Session.Find(name).GetComponent<Enemy>();
    static Animator Anim(string name) => Session.Find(name).GetComponent<Animator>();
    /// <summary>
    /// Name of the sprite on the Title image, which facts compare with outcome names such as
    /// PlayerVisible or PlayerKilled once the end delay has passed.
    /// </summary>
    static string Title => Session.Find("Title").GetComponent<Image>().sprite.name;

    [Fact]
    public void GuardsAnimateByTypeAndAPatrollingGuardPausesAtWaypoints()
    {
        Session game = Playing(1);
        // Each guard type starts in its own animator state: the patrol guard walks, the idle and
        // firing guards idle, and the running guard runs.
        Assert.True(Anim("PatrolGuard").GetBool("walk") && Anim("IdleGuard").GetBool("idle") && Anim("RunningGuard").GetBool("run") && Anim("FiringGuard").GetBool("idle"));
        bool simple = false, idle = false;
        Animator patrol = Anim("PatrolGuard");
        // At most 12 waypoint stops are sampled, ending early once both pause animations have been
        // seen, because a stop may use either simpleIdle or idle.
        for (int stop = 0; stop < 12 && !(simple && idle); stop++)
        {
            // Frames are stepped until walking ends, with a cap of 80 frames per leg, so a guard
            // that never stops fails the next assert instead of looping forever.
            for (int frame = 0; frame < 80 && patrol.GetBool("walk"); frame++) Engine.Frame();
            Assert.False(patrol.GetBool("walk"));
            simple |= patrol.GetBool("simpleIdle");
            idle |= patrol.GetBool("idle");
            Vector3 at = Session.Find("PatrolGuard").transform.position;
            // A waypoint pause lasts about five seconds: after 4.9 s the guard is still at the
            // same position, and 0.2 s later it walks again.
            game.Play("wait 4.9");
            Assert.Equal(at, Session.Find("PatrolGuard").transform.position);
            game.Play("wait 0.2");
            Assert.True(patrol.GetBool("walk"));
        }
        Assert.True(simple && idle);
    }

    [Fact]
    public void ASeeingGuardFailsTheMissionAndEveryGuardAims()
    {
        Session game = Playing(1);
        // Standing in GuardSight for one second is enough for IdleGuard to log the detection and
        // set isPlayerVisible.
        game.Play("move Player GuardSight", "wait 1");
        Assert.Contains("Player is Detected by Enemy: IdleGuard", game.Log);
        Assert.True(GameConstants.isPlayerVisible);
        // Detection reaches all four guards: each one aims, stops walking and has its hoMove
        // component disabled.
        foreach (string name in new[] { "PatrolGuard", "IdleGuard", "RunningGuard", "FiringGuard" })
        {
            Assert.True(Anim(name).GetBool("aim") && !Anim(name).GetBool("walk"));
            Assert.False(Session.Find(name).GetComponent<hoMove>().enabled);
        }
        game.Play("wait 0.5");
        Assert.Equal("PlayerVisible", Title);

        // Each case below starts a fresh game and sets one flag before the same approach; a
        // completed level, a game over or a dead IdleGuard each keep the sighting from counting.
        game = Playing(1);
        GameConstants.isLevelComplete = true;
        game.Play("move Player GuardSight", "wait 1");
        Assert.False(GameConstants.isPlayerVisible);
        game = Playing(1);
        GameConstants.isGameOver = true;
        game.Play("move Player GuardSight", "wait 1");
        Assert.DoesNotContain("Detected", game.Log);
        game = Playing(1);
        Guard("IdleGuard").isDead = true;
        game.Play("move Player GuardSight", "wait 1");
        Assert.False(GameConstants.isPlayerVisible);
    }

    [Fact]
    public void HitsHurtGuardsAndAHitAtNoHealthKills()
    {
        Session game = Playing(1);
        Enemy guard = Guard("IdleGuard");
        // Calling Call_Damage on the body collider directly takes 30, leaving 70.
        Session.Find("IdleGuardBody").GetComponent<EnemyColliderDetection>().Call_Damage(30);
        Assert.Equal(70, guard.currentHealth);
        // Touching the body with Hand and then Leg, returning to Player in between, takes 15 in
        // total: 70 down to 55.
        game.Play("move Hand IdleGuardBody", "move Hand Player", "move Leg IdleGuardBody", "move Leg Player");
        Assert.Equal(55, guard.currentHealth);
        // The same 30 through the head collider removes 1000 here (55 - 1000 = -945), yet health
        // below zero does not by itself mark the guard dead.
        Session.Find("IdleGuardHead").GetComponent<EnemyColliderDetection>().Call_Damage(30);
        Assert.Equal(-945, guard.currentHealth);
        Assert.False(guard.isDead);
        // The next hand contact is what turns the negative health into death, setting isDead and
        // the dead animator flag.
        game.Play("move Hand IdleGuardBody");
        Assert.True(guard.isDead && Anim("IdleGuard").GetBool("dead"));
        // Death hides the eyes, stops hoMove, removes the body's detection component and the head
        // object, and hands the body to physics by making its Rigidbody non-kinematic.
        Assert.False(Shown("IdleGuardEyes") || Session.Find("IdleGuard").GetComponent<hoMove>().enabled);
        Assert.Null(Session.Find("IdleGuardBody").GetComponent<EnemyColliderDetection>());
        Assert.Throws<System.ArgumentException>(() => Session.Find("IdleGuardHead"));
        Assert.False(Session.Find("IdleGuard").GetComponent<Rigidbody>().isKinematic);
        AudioSource voice = Session.Find("IdleGuard").GetComponent<AudioSource>();
        Assert.True(voice.isPlaying && voice.clip.name == "EnemyDeath");
        // The body stays for just over 15 seconds: it is still there at 14.8 s and gone by 15.1 s,
        // when Find throws ArgumentException.
        game.Play("wait 14.8");
        Assert.NotNull(Session.Find("IdleGuard"));
        game.Play("wait 0.3");
        Assert.Throws<System.ArgumentException>(() => Session.Find("IdleGuard"));
    }

    [Fact]
    public void APatrolThatFindsADeadGuardFailsTheMissionAsAlerted()
    {
        Session game = Playing(1);
        // Damage of 100 followed by a Hand contact kills FiringGuard; the player is then moved
        // away and the patrol guard sent past RunningGuard first.
        Session.Find("FiringGuardBody").GetComponent<EnemyColliderDetection>().Call_Damage(100);
        game.Play("move Hand FiringGuardBody", "move Player SpawnPoint1", "move PatrolGuard RunningGuard");
        // Passing RunningGuard raises no alert; reaching FiringGuard's body does, and half a
        // second later the Title reads EnemyAlerted.
        Assert.False(GameConstants.isEnemyAlerted);
        game.Play("move PatrolGuard FiringGuard", "wait 0.5");
        Assert.True(GameConstants.isEnemyAlerted);
        Assert.Equal("EnemyAlerted", Title);
    }

    [Fact]
    public void GuardsFireBurstsThatHurtThePlayerOnTheLastLevel()
    {
        // Level 10 with a fixed random seed, so the firing delay and the number of hits repeat
        // from run to run.
        Session game = Playing(10);
        Random.InitState(7);
        // In FiringZone the guards log that they will fire within 1.9 s, but the fire effects
        // appear only between 1.9 s and 2.1 s.
        game.Play("move Player FiringZone", "wait 1.9");
        Assert.Contains("got to fire", game.Log);
        Assert.False(Shown("RoofGuard1FireEffect"));
        game.Play("wait 0.2");
        Assert.True(Shown("RoofGuard1FireEffect") && Shown("RoofGuard2FireEffect"));
        // No bullet is logged for the next 10.8 s. By 1.2 s later some are, and each logged hit
        // takes a tenth off the green bar, so three hits leave 0.7.
        game.Play("wait 10.8");
        Assert.DoesNotContain("Enemy Bullet", game.Log);
        game.Play("wait 1.2");
        int hits = Regex.Matches(game.Log, "Enemy Bullet is going to hit").Count;
        Assert.Equal(1 - 0.1f * hits, Session.Find("GreenHealthBar").GetComponent<Image>().fillAmount, 3);
        Assert.True(Session.Find("RoofGuard1FireAudio").GetComponent<AudioSource>().isPlaying);
        // After the burst, FiringTime stays stopped for at least 8.7 s more and starts again
        // within the following 0.4 s.
        EnemyFiring firing = Session.Find("RoofGuard1").GetComponent<EnemyFiring>();
        Assert.False(firing.FiringTime.isStarted);
        game.Play("wait 8.7");
        Assert.False(firing.FiringTime.isStarted);
        game.Play("wait 0.4");
        Assert.True(firing.FiringTime.isStarted);
        while (!GameConstants.isPlayerKilled) Session.Get<GamePlayScript>().SetDamage();
        // Once SetDamage has been called until the player dies, however many hits the seeded burst
        // already landed, the Dead flag is set, RoofGuard1 is dead and RoofGuard2 has stopped
        // firing.
        Assert.True(GameConstants.isPlayerKilled && Anim("Player").GetBool("Dead"));
        Assert.True(Guard("RoofGuard1").isDead && !Guard("RoofGuard2").isFiringStart);
        game.Play("wait 1.1");
        Assert.Equal("PlayerKilled", Title);
        Assert.False(Shown("RoofGuard1FireEffect"));

        // Killing RoofGuard1 first and waiting past its removal still lets RoofGuard2 start firing
        // when the player enters the zone.
        game = Playing(10);
        Session.Find("RoofGuard1Body").GetComponent<EnemyColliderDetection>().Call_Death();
        game.Play("wait 15.1", "move Player FiringZone", "wait 0.1");
        Assert.True(Guard("RoofGuard2").isFiringStart);
    }

    [Fact]
    public void InFirstPersonTheCrosshairKillsAndDamageCount()
    {
        // A damage1 pref of 40 is read into the M1911's damage.
        Session game = Playing(1, ("damage1", 40));
        Assert.Equal(40, Session.Find("M1911").GetComponent<WeaponBehavior>().damage);
        // In first person the crosshair sprite is red while the rig faces a guard body and white
        // when it faces away.
        game.Play("tap TPS SwitchToFPS", "face FPSCameraRig IdleGuardBody");
        Image crosshair = Session.Find("Crosshair").GetComponent<Image>();
        Assert.Equal("RedCrosshair", crosshair.sprite.name);
        game.Play("face FPSCameraRig SpawnPoint1");
        Assert.Equal("WhiteCrosshair", crosshair.sprite.name);
        // Zooming hides the crosshair within 0.1 s.
        Session.Get<FPSPlayer>().zoomed = true;
        game.Play("wait 0.1");
        Assert.False(Shown("Crosshair"));
        FPS fps = Session.Get<FPS>();
        // Two kills do not complete the level; the third does, about a second later.
        fps.SetKills();
        fps.SetKills();
        game.Play("wait 1.1");
        Assert.False(GameConstants.isLevelComplete);
        fps.SetKills();
        game.Play("wait 1.1");
        Assert.True(GameConstants.isLevelComplete);

        game = Playing(1);
        game.Play("tap TPS SwitchToFPS");
        // In first person each Damage call brings the player closer to death: the ninth still
        // leaves them alive and the tenth kills.
        for (int hit = 1; hit <= 10; hit++)
        {
            Session.Get<FPS>().Damage();
            Assert.Equal(hit == 10, GameConstants.isPlayerKilled);
        }
        Assert.True(Session.Find("BloodDamage").activeSelf);
        game.Play("wait 0.2");
        Assert.Equal("PlayerKilled", Title);
    }

    [Fact]
    public void ThePrisonAgentRunsAfterOkAndItsBarDecidesTheMission()
    {
        // Built with new Session rather than Playing, so the agent stays where it is until
        // Ok_Button_OnClick starts it running.
        Session game = new Session("GamePlay", 9);
        game.Play("wait 1");
        Vector3 start = Session.Find("PrisonAgent").transform.position;
        Assert.True(Shown("AgentHealthBar"));
        game.Play("tap GamePlayScript Ok_Button_OnClick", "wait 1");
        Assert.NotEqual(start, Session.Find("PrisonAgent").transform.position);
        PrisonAgent agent = Session.Get<PrisonAgent>();
        // Each Damage call takes a tenth off the agent's bar: one call leaves 0.9, and ten empty
        // it.
        agent.Damage();
        Assert.Equal(0.9f, agent.greenHealthBar.fillAmount, 3);
        for (int i = 0; i < 9; i++) agent.Damage();
        // The agent's death also kills both prison guards, shows the AgentKilled title and is
        // logged exactly once.
        game.Play("wait 0.1", "wait 0.6");
        Assert.True(GameConstants.isAgentKilled && agent.isDead && Anim("PrisonAgent").GetBool("dead"));
        Assert.True(Guard("PrisonGuard1").isDead && Guard("PrisonGuard2").isDead);
        Assert.Equal("AgentKilled", Title);
        Assert.Single(Regex.Matches(game.Log, "Agen is dead"));

        // Left alone, the prison guards start firing within 4.9 s, and 5.1 s later the level is
        // complete with the agent no longer running.
        game = Playing(9);
        game.Play("wait 4.9");
        Assert.Contains("got to fire", game.Log);
        Assert.True(Guard("PrisonGuard1").isFiringStart);
        game.Play("wait 5.1");
        Assert.True(GameConstants.isLevelComplete);
        Assert.False(Anim("PrisonAgent").GetBool("run"));
    }
}
