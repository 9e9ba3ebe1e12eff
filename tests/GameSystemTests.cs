/*
 * Builds a menu scene and three level scenes, then starts a GameSystem on a kept object that has
 * an explosion prefab and a ship prefab, and loads level 1. Each test steps 0.02 s frames to check
 * the HUD text, the level intro, EndLevel's cycle through the levels, and what KillPlayer does to
 * lives. Start must come first in each test, because it registers the scenes that the later loads
 * and finds depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 9: the StarFox game system's HUD, level intro, level end and player death.</summary>
public class GameSystemTests : World
{
    /// <summary>
    /// A live ship with a kinematic body and its controller aimed at itself, which KillPlayer is
    /// expected to stop and make non-kinematic.
    /// </summary>
    static GameObject Ship(float x = 0, float y = 0, float z = 0)
    {
        var ship = Go("spaceship", x, y, z);
        var fox = ship.AddComponent<StarFoxController>();
        fox.spaceship = ship.transform;
        ship.AddComponent<Rigidbody>().isKinematic = true;
        return ship;
    }

    static GameSystem Start()
    {
        Engine.Scene(0, "menu", () => { });
        for (int i = 1; i <= 3; i++)
            Engine.Scene(i, "level" + i, () =>
            {
                Go("text_level").AddComponent<GUIText>().enabled = false;
                Go("text_level_complete").AddComponent<GUIText>().enabled = false;
            });
        // Kept inactive until every field below is set, so the component wakes with its explosion
        // and ship prefabs in place.
        var system = new GameObject("GameSystem") { active = false };
        var game = system.AddComponent<GameSystem>();
        game.gameSystemObj = system.transform;
        game.shipExplosion = Prefab("explosion").transform;
        game.spaceship = Engine.Prefab(Ship()).transform;
        system.active = true;
        Engine.Load(1);
        return game;
    }

    static GUIText Text(string name) => GameObject.Find(name).GetComponent<GUIText>();

    [Fact]
    public void HudLevelIntroAndLevelsInTurnWrapping()
    {
        var game = Start();
        // One frame draws the HUD. 25 frames (0.5 s) show the intro text, and it is hidden again
        // after 100 more (2 s).
        Run(1);
        Assert.Equal(new[] { "Score: 0", "Misseis: 100", "Vidas: 3" }, Texts);
        Run(25);
        Assert.True(Text("text_level").enabled);
        Assert.Equal("Level 1", Text("text_level").text);
        Run(100);
        Assert.False(Text("text_level").enabled);

        // The order 2, 3, 1 checks that ending level 3 wraps back to level 1, with each load
        // coming within 151 frames.
        foreach (int next in new[] { 2, 3, 1 })
        {
            game.StartCoroutine(game.EndLevel());
            Assert.True(Text("text_level_complete").enabled);
            Run(151);
            Assert.Equal(next, Application.loadedLevel);
        }
    }

    [Fact]
    public void KillPlayerRespawnsWhileLivesLastThenGameOver()
    {
        var game = Start();
        var ship = Ship(4, 1, 7);
        game.StartCoroutine(game.KillPlayer());
        Assert.Equal(0, ship.GetComponent<StarFoxController>().propulsionSpeed);
        Assert.False(ship.rigidbody.isKinematic);
        Assert.Equal(new Vector3(4, 1, 7), Named("explosion(Clone)").Single().transform.position);
        // After 6 frames the ship is gone and lives drop from 3 to 2. 150 more frames clone a
        // fresh ship from the prefab at x = 0 with propulsion 10.
        Run(6);
        Assert.False(ship);
        Assert.Equal(2, game.vidas);
        Run(150);
        var respawned = GameObject.Find("spaceship");
        Assert.Equal(0, respawned.transform.position.x);
        Assert.Equal(10, respawned.GetComponent<StarFoxController>().propulsionSpeed);
        Assert.True(respawned.rigidbody.isKinematic);
        Assert.Empty(Engine.Errors);

        // With one life left, the same call shows Game Over, loads the menu (scene 0) and removes
        // the GameSystem object.
        game.vidas = 1;
        game.StartCoroutine(game.KillPlayer());
        Run(6);
        Assert.Equal("Game Over", Text("text_level").text);
        Run(200);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Null(GameObject.Find("GameSystem"));
    }
}
