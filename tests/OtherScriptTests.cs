/*
 * Checks the enemies, the vehicles, the markers and the camera scripts. It watches positions,
 * animator flags, spawned bullets and health-bar scale from frame to frame. Some facts step
 * Engine.Frame by hand to sample motion every frame. Others call component methods such as
 * DoDemage straight away. Input.touches is static, so the touch fact clears what it added.
 */
using static Session;
using System.Linq;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherScriptTests
{
    /// <summary>
    /// World position of a named scene object, used to compare positions.
    /// </summary>
    static Vector3 At(string name) => Session.Find(name).transform.position;

    [Fact]
    public void APoliceManInRangeStopsAimsAndFiresAndIsKilled()
    {
        Session game = Playing(3);
        Animator animator = Session.Find("PoliceMan").GetComponent<Animator>();
        game.Play("wait 1");
        Assert.True(animator.GetBool("isWalking"));
        // Counts bullets before the player comes near, so only bullets fired after that are
        // judged.
        int bullets = Engine.Objects.Count(o => o.name == "PoliceBullet");
        game.Play("move Player PoliceSpot");
        Vector3 stopped = At("PoliceMan");
        game.Play("wait 2");
        // In range the policeman stops walking, so his position is unchanged after 2 s, and his
        // animator switches from walking to firing.
        Assert.Equal(stopped, At("PoliceMan"));
        Assert.True(animator.GetBool("isFiring") && !animator.GetBool("isWalking"));
        GameObject[] shots = Engine.Objects.Where(o => o.name == "PoliceBullet").Skip(bullets).ToArray();
        // Two seconds of fire must make from 2 to 25 new bullets. The first is already more than 5
        // units from the fire point, so bullets move.
        Assert.InRange(shots.Length, 2, 25);
        Assert.True(Vector3.Distance(shots[0].transform.position, At("PoliceFirePoint")) > 5);
        Assert.True(Session.Find("PoliceMan").GetComponent<AudioSource>().isPlaying);
        // With isGameOver set, the bullet count must not change over the next second.
        GameConstants.isGameOver = true;
        bullets = Engine.Objects.Count(o => o.name == "PoliceBullet");
        game.Play("wait 1");
        Assert.Equal(bullets, Engine.Objects.Count(o => o.name == "PoliceBullet"));
        game.Play("move Player SpawnPoint3", "wait 1");
        Assert.NotEqual(stopped, At("PoliceMan"));
        Assert.True(animator.GetBool("isWalking"));
        PoliceMan police = Session.Get<PoliceMan>();
        // Each 25 damage takes a quarter off the health bar, giving 0.75 and then 0.5.
        police.DoDemage(25);
        Assert.Equal(0.75f, Session.Find("PoliceHealth").transform.localScale.x, 3);
        police.DoDemage(25);
        Assert.Equal(0.5f, Session.Find("PoliceHealth").transform.localScale.x, 3);
        police.Enemy_Killed();
        Assert.True(animator.GetBool("isDead") && police.GetComponent<AudioSource>().clip.name == "PoliceDeath");
        // After Enemy_Killed the policeman object is destroyed within 5.1 s.
        game.Play("wait 5.1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "PoliceMan");
    }

    [Fact]
    public void APoliceCarPatrolsTakesHitsAndExplodes()
    {
        Session game = Playing(3);
        float nearest = 0, farthest = 0;
        // Fourteen seconds frame by frame. The largest and smallest z offset from the spawn show a
        // patrol between about 17 and 19.9 units to either side.
        for (int frame = 0; frame < 14 * Engine.FramesPerSecond; frame++)
        {
            Engine.Frame();
            nearest = System.Math.Max(nearest, At("PoliceCar").z - At("SpawnPoint3").z);
            farthest = System.Math.Min(farthest, At("PoliceCar").z - At("SpawnPoint3").z);
        }
        Assert.InRange(nearest, 17, 19.9f);
        Assert.InRange(farthest, -19.9f, -17);
        PoliceCarMovement car = Session.Get<PoliceCarMovement>();
        // The first hit returns 3. The bar drops a quarter per hit, and the fourth hit sets off
        // the explosion.
        Assert.Equal(3, car.DoDemage());
        Assert.Equal(0.75f, Session.Find("CarHealth").transform.localScale.x, 3);
        car.DoDemage();
        Assert.Equal(0.5f, Session.Find("CarHealth").transform.localScale.x, 3);
        car.DoDemage();
        Assert.Equal(0.25f, Session.Find("CarHealth").transform.localScale.x, 3);
        Vector3 at = At("PoliceCar");
        car.DoDemage();
        Assert.True(Shown("CarExplosion") && Session.Find("CarExplosion").GetComponent<ParticleSystem>().isPlaying);
        game.Play("wait 1");
        // The wrecked car stays where it exploded and is removed about 2.1 s after the last hit.
        Assert.Equal(at, At("PoliceCar"));
        game.Play("wait 1.1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "PoliceCar");

        // The car's end also hides the robber guard and makes the escape car, placed more than 5
        // units behind the spawn, collidable.
        Assert.False(Shown("RobberGuard"));
        Assert.True(Session.Find("EscapeCar").GetComponent<BoxCollider>().enabled);
        Assert.True(At("EscapeCar").z < Session.Find("SpawnPoint3").transform.position.z - 5);
    }

    [Fact]
    public void GettingOffTheBusSwapsInTheOnFootPlayer()
    {
        // Level 5 starts with the player in the bus at its spawn, using bus controls.
        Session game = Playing(5);
        Assert.Equal(At("SpawnPoint5"), At("BusParent"));
        Assert.True(Shown("BusControls") && Shown("RCKControls") && !Shown("SecondControls") && !Shown("SecondController"));
        game.Play("move Player BusStop", "wait 0.1");
        Assert.True(Shown("BusDoorButton"));
        game.Play("move Player SpawnPoint5");
        Assert.False(Shown("BusDoorButton"));
        // The bus is moved to the stop before the swap. A dummy bus takes the bus's place, the bus
        // and its controls hide, and the player appears at the exit point with the on-foot UI and
        // the new objective text.
        game.Play("move BusParent BusStop", "tap DestinationChecker Convert_VehicleTo_TPS");
        Assert.Equal(At("Bus"), At("DummyBus"));
        Assert.True(Shown("DummyBus") && !Shown("BusParent") && !Shown("BusControls") && !Shown("RCKControls") && !Shown("DummyBusFlame"));
        Assert.Equal(At("BusExitPoint"), At("Player"));
        Assert.True(Shown("TPSControls") && Shown("PoliceKillsBar") && !Shown("CarTimer") && !Shown("BikeTimer"));
        Assert.Equal("Destory the Bus and other Upcoming Gangster Vehicles", Session.Find("ObjectiveText").GetComponent<Text>().text);
    }

    [Fact]
    public void ArrivingAtADestinationSucceedsAndSwaysTheCamera()
    {
        // Each destination is checked from a fresh level 6.
        foreach (string destination in new[] { "CurrentDestination", "FinalDestination" })
        {
            Session game = Playing(6);
            float x = At("DestinationCamera").x;
            game.Play("move HelicopterCollider " + destination);
            Assert.False(Shown("Helicopter"));
            Assert.True(Shown(destination + "Stay") && Shown("GameOverDialog"));
            Assert.Equal("MissionComplete", Session.Find("Title").GetComponent<Image>().sprite.name);
            game.Play("wait 5");
            // The destination camera sways 4 units along x by 5 s and returns by 10 s.
            Assert.Equal(x + 4, At("DestinationCamera").x, 1);
            game.Play("wait 5");
            Assert.Equal(x, At("DestinationCamera").x, 1);
        }
    }

    [Fact]
    public void TheCrimeMusicStartsOnceWhenThePlayerEnters()
    {
        Session game = Playing(4);
        AudioSource music = Session.Find("GameMusic").GetComponent<AudioSource>();
        // On entry the zone switches GameMusic to the crime clip and disables its own collider, so
        // the switch happens only once.
        game.Play("move Player CrimeZone");
        Assert.Equal("CrimeMusic", music.clip.name);
        Assert.False(Session.Find("CrimeZone").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void MarkersScrollChaseAndFollowTheirEnemy()
    {
        Session game = Playing(6);
        Material[] materials = Session.Get<DestinationPointRotaion>().destinationPoint_Materials;
        game.Play("wait 1");
        // After 1 s each marker texture offset is 0.2 to 0.25, the same on both axes.
        Assert.All(materials, m => Assert.InRange(m.mainTextureOffset.x, 0.2f, 0.25f));
        Assert.All(materials, m => Assert.Equal(m.mainTextureOffset.x, m.mainTextureOffset.y));
        // Lists which of the five white arrows are lit. The loop requires exactly one lit each
        // frame and adds a digit only when it changes, so "123451" means they light in turn and
        // wrap.
        string Lit() => string.Concat(Enumerable.Range(1, 5).Select(i => Shown("WhiteArrow" + i) ? i.ToString() : ""));
        string seen = "";
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            string lit = Lit();
            Assert.Equal(1, lit.Length);
            if (!seen.EndsWith(lit)) seen += lit;
        }
        Assert.Contains("123451", seen);
        Transform enemy = Session.Find("SeaPortEnemy").transform, arrow = Session.Find("MapArrow").transform;
        enemy.eulerAngles = new Vector3(0, 40, 0);
        game.Play("wait 0.1");
        // The map arrow follows the enemy at a fixed height of -12 and copies its 40-degree
        // heading.
        Assert.True(Vector3.Distance(new Vector3(enemy.position.x, -12, enemy.position.z), arrow.position) < 0.001f);
        Assert.Equal(40, arrow.eulerAngles.y, 1);
        enemy.position += new Vector3(500, 0, 0);
        game.Play("wait 0.1");
        // With the enemy 500 units off, the arrow stays just inside the right edge of the map
        // camera's view.
        Assert.InRange(Session.Find("MapCamera").GetComponent<Camera>().WorldToViewportPoint(arrow.position).x, 0.98f, 0.995f);
    }

    [Fact]
    public void DraggingTurnsTheNavyCameraWithinItsLimits()
    {
        Session game = Playing(6);
        Transform gun = Session.Find("NavyGun").transform;
        // A 70-pixel drag turns the gun to 55 degrees, and a longer drag stops at 90.
        game.Play("drag 500 300 570 300");
        Assert.Equal(55, gun.eulerAngles.y, 1);
        game.Play("drag 500 300 1200 300");
        Assert.Equal(90, gun.eulerAngles.y, 1);
        GameConstants.isGamePause = true;
        // While paused, a drag must leave the gun where it is.
        game.Play("drag 600 300 300 300");
        Assert.Equal(90, gun.eulerAngles.y, 1);
        GetTouch touch = Session.Get<GetTouch>();
        Assert.Equal(Vector2.zero, touch.right());
        Input.touches.Add(new Touch { phase = TouchPhase.Stationary });
        Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, -4) });
        // One moved touch with a delta of (10, -4) gives (5, -2), half the delta. The stationary
        // touch adds nothing.
        Assert.Equal(new Vector2(5, -2), touch.right());
        // Input.touches is shared, so the added touches are removed for later tests.
        Input.touches.Clear();
    }
}
