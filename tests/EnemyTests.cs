/*
 * Builds small scenes for the enemy scripts ai_02 to ai_08, each with a player ship and an enemy
 * whose child EnemyTrigger carries an EnemyTriggerScript. It runs frames and checks where the
 * enemy is, how it is turned and how many shots it has spawned. Most tests first keep the player
 * far off and expect the enemy not to move, then bring the player within reach.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 25: each enemy waits for the player at its "EnemyTrigger", then advances, steers and shoots.</summary>
public class EnemyTests : World
{
    /// <summary>An enemy, turned to face the player unless told not to, with its child "EnemyTrigger".</summary>
    static T Enemy<T>(float x, float z, float reach, bool facing = true) where T : MonoBehaviour, new()
    {
        var enemy = Go("enemy", x, 0, z);
        // Euler(0, 180, 0) turns the forward axis to -z, toward players placed at lower z; ai_07
        // and ai_08 are built unturned, facing +z.
        if (facing) enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        // The trigger is a child at the enemy's own position, so it travels with the enemy as it
        // advances.
        Body<Collider>(Go("EnemyTrigger", x, 0, z, enemy.transform), reach, true).gameObject.AddComponent<EnemyTriggerScript>();
        return enemy.AddComponent<T>();
    }

    /// <summary>The player's "spaceship", holding its collider object "ColisionDetectObj".</summary>
    static GameObject Player(float x, float z)
    {
        var ship = Go("spaceship", x, 0, z);
        // The collider sits on the child ColisionDetectObj, not on the ship itself, and it is this
        // child that Ai08's test tags as locked.
        Body<MeshCollider>(Go("ColisionDetectObj", x, 0, z, ship.transform));
        return ship;
    }

    static int Shots(string name) => Named(name + "(Clone)").Count();

    [Fact]
    public void Ai02AdvancesTracksTheStarFoxShipAndShootsLinedUp()
    {
        var player = Player(3, -100);
        player.AddComponent<StarFoxController>().spaceship = player.transform;
        var ai = Enemy<ai_02>(0, 20, 25);
        ai.ship = ai.transform;
        ai.rocket2 = Prefab("rocket2").transform;
        // With the player about 120 units away on z, five frames leave the enemy exactly where it
        // started.
        Run(5);
        Assert.Equal(new Vector3(0, 0, 20), ai.transform.position);
        // About 20 units from the enemy now, inside the reach of 25 given above.
        player.transform.position = new Vector3(3, 0, 0);
        Run(100);
        Near(3, ai.transform.position.x, 0.2f);
        Near(26, ai.transform.position.z, 0.1f);
        Assert.True(Shots("rocket2") >= 1);
    }

    [Fact]
    public void Ai03AndAi05AdvanceSteerToThePlayerAndShootAfterTheDelay()
    {
        var player = Player(0, -100);
        var ai3 = Enemy<ai_03>(10, 30, 11);
        ai3.ship = ai3.transform;
        ai3.rocket2 = Prefab("rocket3").transform;
        var ai5 = Enemy<ai_05>(-10, 30, 11);
        ai5.ship = ai5.transform;
        ai5.rocket2 = Prefab("rocket5").transform;
        Run(5);
        Assert.Equal(30, ai3.transform.position.z);
        // The player at (0, 0, 30) is 10 units from each enemy, inside their reach of 11.
        player.transform.position = new Vector3(0, 0, 30);
        Run(50);
        Near(20, ai3.transform.position.z);
        Assert.All(new[] { ai3, (MonoBehaviour)ai5 }, ai => Assert.InRange(ai.transform.position.x, 0, 1));
        Assert.Equal(0, Shots("rocket3") + Shots("rocket5"));
        Run(50);
        // None after 50 frames but one each after 100, so the first shot waits on a delay rather
        // than firing on contact.
        Assert.Equal((1, 1), (Shots("rocket3"), Shots("rocket5")));
        Assert.Equal(ai3.transform.position.x, Named("rocket3(Clone)").Single().transform.position.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Ai03StaysInsideTheScoreSystemBounds()
    {
        // The player at x 60 is 20 units from the enemy, inside reach 30, and draws it toward x
        // 60; it is expected to stop at ScoreSystem.maxShipPosX.
        Player(60, 30);
        var ai = Enemy<ai_03>(40, 30, 30);
        ai.ship = ai.transform;
        ai.rocket2 = Prefab("rocket3").transform;
        Run(100);
        Assert.Equal(ScoreSystem.maxShipPosX, ai.transform.position.x);
    }

    [Fact]
    public void Ai06AdvancesAndShootsEveryDelay()
    {
        var player = Player(0, -100);
        var ai = Enemy<ai_06>(0, 20, 5);
        ai.ship = ai.transform;
        ai.weapon = Prefab("laser").transform;
        Run(5);
        Assert.Equal(0, Shots("laser"));
        player.transform.position = new Vector3(0, 0, 20);
        Run(1);
        // The expected z is the start 20, less one 0.02 s step at 16 units per second, less 12
        // more for the laser's spawn point.
        Near(20 - 16 * 0.02f - 12, Named("laser(Clone)").Single().transform.position.z);
        Run(110);
        Assert.Equal(3, Shots("laser"));
        // The five idle frames don't count; the 1 + 110 frames after the player arrived give 111 ×
        // 0.02 = 2.22 s at 16 units per second.
        Near(20 - 16 * 2.22f, ai.transform.position.z, 0.05f);
    }

    [Fact]
    public void Ai07TurnsToThePlayerAndShootsUntilEnemyTriggerOffIsPassed()
    {
        var player = Player(0, -100);
        Body<Collider>(Go("EnemyTriggerOff", 0, 0, -200), 5, true).gameObject.AddComponent<EnemyTriggerOffScript>();
        var ai = Enemy<ai_07>(0, 20, 25, facing: false);
        ai.turret = ai.transform;
        ai.weapon = Prefab("laser").transform;
        ai.canonGizmo = Go("canon", 0, 2, 21, ai.transform);
        Run(5);
        Assert.Equal(0, Shots("laser"));
        player.transform.position = Vector3.zero;
        Run(75);
        Assert.True(ai.transform.forward.z < -0.99f);
        Assert.Equal(2, Shots("laser"));
        // The player enters EnemyTriggerOff; the turret's rotation after one frame is saved, and
        // moving the player aside must change neither it nor the shot count.
        player.transform.position = new Vector3(0, 0, -200);
        Run(1);
        var rotation = ai.transform.rotation;
        player.transform.position = new Vector3(50, 0, 0);
        Run(100);
        Assert.Equal(rotation, ai.transform.rotation);
        Assert.Equal(2, Shots("laser"));
    }

    static ai_08 Ai08()
    {
        // Unturned, so ai_08 advances along +z, while its weapon gizmo is turned 180° to point
        // back toward lower z.
        var ai = Enemy<ai_08>(0, 30, 25, facing: false);
        ai.ship = ai.transform;
        ai.weapon = Prefab("laser").transform;
        ai.weaponGizmo = Go("gizmo", 0, 0, 28, ai.transform).transform;
        ai.weaponGizmo.rotation = Quaternion.Euler(0, 180, 0);
        return ai;
    }

    [Fact]
    public void Ai08AdvancesDodgesToThePlayersSideAndShootsALockedPlayer()
    {
        var player = Player(10, -100);
        var ai = Ai08();
        Run(3);
        Assert.Equal(new Vector3(0, 0, 30), ai.transform.position);
        player.transform.position = new Vector3(10, 0, 10);
        Run(10);
        // Ten frames of 0.02 s at 16 units per second move it 3.2 along +z.
        Near(30 + 16 * 0.2f, ai.transform.position.z);
        Assert.True(ai.transform.position.x > 0.5f);
        Assert.Equal(0, Shots("laser"));
        // No laser has been fired before this PlayerShip tag is set on the collider child.
        GameObject.Find("ColisionDetectObj").tag = "PlayerShip";
        var gizmo = ai.weaponGizmo.position;
        player.transform.position = new Vector3(gizmo.x, 0, gizmo.z - 10);
        Run(1);
        Assert.Equal(1, Shots("laser"));
    }

    [Fact]
    public void Ai08DodgesAShipOfLayerEnemysInItsWay()
    {
        Engine.Layer("Enemys", 8);
        var blocker = Go("friend", 0, 0, 15);
        blocker.layer = 8;
        Body<Collider>(blocker, 1);
        Player(10, 10);
        var ai = Ai08();
        Run(10);
        Assert.True(ai.transform.position.x > 0.5f);

        // A second ai_08 starts at x 0 between bodies at x -5 and 5, and after one frame it has
        // not moved sideways.
        ai = Ai08();
        foreach (var x in new[] { -5, 5 }) Body<Collider>(Go("beside", x, 0, 30), 1);
        Run(1);
        Assert.Equal(0, ai.transform.position.x);
    }
}
