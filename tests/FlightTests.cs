/*
 * Tests the player-side flight scripts: the airplane and its jet fire, the StarFox ship and its
 * dolly, the V2 ship with its crosshairs, and the rocket canon and rockets. Each test builds named
 * objects and prefabs, then feeds input either as a button named for one frame or as fixed axis
 * values through Engine.Axis. It then runs frames and checks positions, static counters, clone
 * counts and the texts shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 to 8 and 10 to 13: the airplane, jet fire, StarFox ship, dolly, V2 ship, crosshairs and rockets.</summary>
public class FlightTests : World
{
    /// <summary>
    /// Alternates a frame with the named input and a frame without it, so the input is released
    /// between presses.
    /// </summary>
    static void Press(string name, int times)
    {
        for (int i = 0; i < times; i++) { Run(1, name); Run(1); }
    }

    [Fact]
    public void AirplaneSpeedTorqueThrustAndExplosion()
    {
        var plane = Go("plane");
        var body = plane.AddComponent<Rigidbody>();
        plane.AddComponent<AirplaneController>().explosion = Prefab("explosion").transform;
        // Six presses leave velocidade at 5, so the speed stops rising there.
        Press("up", 6);
        Assert.Equal(5, AirplaneController.velocidade);
        Press("down", 1);
        Assert.Contains("velocidade: 4", Texts);
        float before = body.velocity.z;
        Run(1);
        // One frame is expected to add 16 × 0.02 to the forward velocity.
        Near(before + 16 * 0.02f, body.velocity.z, 0.001f);

        var controller = plane.GetComponent<AirplaneController>();
        // Three frames holding d raise forca_Xd to 3 and spin the body negatively about z; three
        // released frames bring both back to 0.
        Run(3, "d");
        Assert.Equal(3, controller.forca_Xd);
        Assert.True(body.angularVelocity.z < 0);
        Run(3);
        Assert.Equal(0, controller.forca_Xd);
        Near(0, body.angularVelocity.z, 0.001f);

        Body<Collider>(plane);
        // A rock at the plane's own position overlaps it, and one frame later exactly one
        // explosion clone exists.
        Body<Collider>(Go("rock", plane.transform.position.x, plane.transform.position.y, plane.transform.position.z));
        Run(1);
        Assert.Single(Named("explosion(Clone)"));
    }

    [Fact]
    public void JetFireFollowsTheAirplaneSpeed()
    {
        Go("plane").AddComponent<Rigidbody>().gameObject.AddComponent<AirplaneController>();
        var emitters = new[] { "InnerCore", "OuterCore", "smoke" }.Select(n => Go(n).AddComponent<ParticleEmitter>()).ToArray();
        foreach (var e in emitters) e.maxEmission = 7;
        Go("jet").AddComponent<jetFireScript>();
        Run(2);
        // At speed 0 the emitters keep the 7 they were given; three presses later they read 9, 9
        // and 6.
        Assert.All(emitters, e => Assert.Equal(7, e.maxEmission));
        Press("up", 3);
        Assert.Equal(new float[] { 9, 9, 6 }, emitters.Select(e => e.maxEmission));
        Assert.Empty(Engine.Errors);
    }

    static StarFoxController StarFox()
    {
        var ship = Go("spaceship");
        var fox = ship.AddComponent<StarFoxController>();
        fox.spaceship = ship.transform;
        fox.rocket = Prefab("rocket").transform;
        return fox;
    }

    [Fact]
    public void StarFoxShipStaysInItsBoxFliesForwardAndSpendsRockets()
    {
        var ship = StarFox().transform;
        Engine.Axis("Horizontal", 1);
        Engine.Axis("Vertical", 1);
        // With both axes held for 100 frames, the ship ends near x 10 and y 6 and advances to
        // about z 20.
        Run(100);
        Assert.InRange(ship.position.x, 9.7f, 10.01f);
        Assert.InRange(ship.position.y, 5.7f, 6.01f);
        Near(20, ship.position.z);

        // With one rocket left, two presses spend it and spawn a single rocket, and the count
        // stops at 0.
        GameSystem.RocketCount = 1;
        Press("Fire", 2);
        Assert.Equal(0, GameSystem.RocketCount);
        Assert.Single(Named("rocket(Clone)"));
    }

    [Fact]
    public void StarFoxStepOntoALowerBoundIsUndone()
    {
        var ship = StarFox().transform;
        Engine.Axis("Horizontal", -1);
        Run(100);
        Assert.InRange(ship.position.x, -11f, -10.7f);
    }

    [Fact]
    public void DollyFollowsTheShipAndIsKeptAcrossLoads()
    {
        StarFox();
        var dolly = Go("Dolly").AddComponent<CamShipController>();
        // Registers level 1 so that LoadLevel(1) has a scene to load, which the dolly must then
        // survive.
        Engine.Scene(1, "next", () => { });
        Run(50);
        Near(10, dolly.transform.position.z);
        Application.LoadLevel(1);
        Run(1);
        Assert.True(dolly);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void V2ShipTiltsMovesInItsBoxThrustsFiresAndAims()
    {
        // Created inactive so that gameSystemObj and weapon are assigned before it is switched on.
        var system = new GameObject("GameSystem") { active = false };
        var game = system.AddComponent<GameSystemV2>();
        game.gameSystemObj = system.transform;
        game.weapon = Prefab("laser").transform;
        system.active = true;
        var ship = Go("spaceship", 0, 0, 5);
        var mover = Go("MovementController");
        var camera = Go("Main Camera", 3, 4, 0);
        Go("Crosshair1", 300, 200);
        Go("Crosshair2", -100, 50);
        var aim1 = Go("aim1", 0, 0, 7);
        var aim2 = Go("aim2", 0, 0, 7);
        var v2 = Go("SpaceShip_V2").AddComponent<ShipControllerV2>();
        Engine.Axis("Horizontal", 1);
        Engine.Axis("Vertical", 1);
        Engine.Axis("Thrust", 1);
        Run(50);
        Assert.Equal(new Vector3(16, -8, 0), mover.transform.position);
        Assert.True(ship.transform.rotation.y > 0.05f);
        Near(70, v2.transform.position.z, 0.1f);
        Assert.Equal(new Vector3(3, 4, -15), camera.transform.position);

        // One Fire frame spends a rocket, leaving 99, fires a laser at z 13 and updates the
        // Misseis text.
        Run(1, "Fire");
        Assert.Equal(99, GameSystemV2.RocketCount);
        Assert.Equal(13, Named("laser(Clone)").Single().transform.position.z);
        Assert.Contains("Misseis: 99", Texts);
        Assert.Equal(new Vector3(-1, 0.5f, 7), aim1.transform.position);
        Assert.Equal(new Vector3(3, 2, 7), aim2.transform.position);
    }

    [Fact]
    public void CrosshairsPlaceTheAimsAtAHundredth()
    {
        // The V2 controller is present but disabled while CrossHairScript runs.
        Go("SpaceShip_V2").AddComponent<ShipControllerV2>().enabled = false;
        Go("Crosshair1", 250, -100);
        Go("Crosshair2", 50, 400);
        var aim1 = Go("aim1", 9, 9, 3);
        var aim2 = Go("aim2", 9, 9, 3);
        Go("crosshairs").AddComponent<CrossHairScript>();
        Run(1);
        // Crosshair1 at (250, -100) gives aim1 x 2.5 and y -1, a hundredth of each, while its z of
        // 3 stays.
        Assert.Equal(new Vector3(2.5f, -1, 3), aim1.transform.position);
        Assert.Equal(new Vector3(0.5f, 4, 3), aim2.transform.position);
    }

    [Fact]
    public void RocketCanonLaunchesOneBackAlongWorldZWhileStockLasts()
    {
        var canon = Go("canon", 1, 2, 3).AddComponent<RocketCanon>();
        canon.transform.rotation = Quaternion.Euler(0, 90, 0);
        canon.rocket = Prefab("rocket", typeof(Rigidbody)).GetComponent<Rigidbody>();
        Run(1, "Fire");
        Assert.Equal(8, canon.RocketCount);
        // Despite the 90° turn, the rocket appears one unit back along world z from the canon at
        // (1, 2, 3).
        Assert.Equal(new Vector3(1, 2, 2), Named("rocket(Clone)").Single().transform.position);
        Assert.Contains("Misseis: 8", Texts);
        // With the stock at 0, a press spawns no second rocket and leaves the count at 0.
        canon.RocketCount = 0;
        Press("Fire", 1);
        Assert.Equal(0, canon.RocketCount);
        Assert.Single(Named("rocket(Clone)"));
    }

    [Fact]
    public void RocketTurnsIsPushedAndOnlyTheOneThatHitsGoes()
    {
        var boom = Prefab("boom").transform;
        GameObject Rocket(float x)
        {
            var r = Go("Rocket(Clone)", x);
            r.AddComponent<Rigidbody>();
            Body<Collider>(r);
            r.AddComponent<RocketScript>().explosion1 = boom;
            return r;
        }
        var flying = Rocket(0);
        Run(1);
        // 0.906 is sin 65°, so one frame has turned the rocket 65° about y.
        Near(0.906f, flying.transform.forward.x);
        // The expected velocity is (-2, 0, 1) turned by that same 65°.
        var push = Quaternion.Euler(0, 65, 0) * new Vector3(-2, 0, 1);
        Near(push.x, flying.rigidbody.velocity.x, 0.001f);
        Near(push.z, flying.rigidbody.velocity.z, 0.001f);

        var hitting = Rocket(100);
        Body<Collider>(Go("rock", 100));
        Run(1);
        // A destroyed object counts as false, so this checks that the rocket overlapping the rock
        // is gone.
        Assert.False(hitting);
        Assert.True(flying);
        Assert.Single(Named("boom(Clone)"));
    }
}
