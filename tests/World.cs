// Test helpers: a fresh engine stand-in and fresh game statics for each test, and short ways to
// build objects and step frames as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test class. xUnit builds a new instance for each test, so this constructor resets
/// the engine and writes each static field of the five game classes back to the value captured when
/// World was first used. Test parallelization is turned off in the assembly attribute because the
/// engine and these statics are shared by all tests.
/// </summary>
public abstract class World
{
    /// <summary>The game's statics as they start, restored before each test.</summary>
    static readonly Dictionary<FieldInfo, object> statics =
        new[] { typeof(ScoreSystem), typeof(AirplaneController), typeof(jetFireScript), typeof(GameSystem), typeof(GameSystemV2) }
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .ToDictionary(f => f, f => f.GetValue(null));

    protected World()
    {
        Engine.Reset();
        foreach (var (field, value) in statics) field.SetValue(null, value);
    }

    protected static GameObject Go(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        // The parent is set before the position, so x, y and z are world coordinates even for a
        // child.
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>Adds a collider of that radius.</summary>
    protected static T Body<T>(GameObject go, float radius = 0.5f, bool trigger = false) where T : Collider, new()
    {
        // The collider's radius and trigger flag decide which overlaps the game sees.
        var c = go.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>An inactive prefab with the components given.</summary>
    protected static GameObject Prefab(string name, params Type[] parts)
    {
        var go = Engine.Prefab(new GameObject(name));
        // Types arrive only at run time, so the generic AddComponent is built and called through
        // reflection.
        foreach (var t in parts) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        return go;
    }

    /// <summary>Steps frames of 0.02 s holding the names given.</summary>
    protected static void Run(int frames, params string[] held)
    {
        // Hold replaces the held set on each call, so Run with no names releases everything. 50
        // frames make one second.
        Engine.Hold(held);
        for (int i = 0; i < frames; i++) Engine.Step(0.02f);
    }

    /// <summary>
    /// Only live objects are searched, so destroyed ones no longer count.
    /// </summary>
    protected static IEnumerable<GameObject> Named(string name) => Engine.Live().Where(o => o.name == name);
    protected static string[] Texts => Engine.Drawn.Select(d => d.text).ToArray();
    /// <summary>
    /// With the default tolerance of 0.01, Near(1, 0.995) passes and Near(1, 0.98) fails.
    /// </summary>
    protected static void Near(float expected, float actual, float within = 0.01f) => Assert.InRange(actual, expected - within, expected + within);
}

/// <summary>The ScoreSystem game as the start joins it: a kept "GameSystem", a map (1) and level scenes (2 to 5).</summary>
public abstract class Game : World
{
    protected static GUIText Text(string name) => GameObject.Find(name).GetComponent<GUIText>();
    protected static Animation Played(string name) => GameObject.Find(name).GetComponent<Animation>();

    static void CameraAndFader()
    {
        // The camera is tagged MainCamera and has its blur off until pause. "BLACK" carries the
        // fader's Animation.
        var camera = Go("Main Camera", 0, 10, -30);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        camera.AddComponent<BlurEffect>().enabled = false;
        Go("BLACK").AddComponent<Animation>();
    }

    protected static GameObject Player()
    {
        // Three levels: playerObject, the spaceship under it, and the radius-1 hit detector with
        // ShipHit under the ship, which Rocket places hits against.
        var player = Go("playerObject");
        var ship = Go("spaceship", parent: player.transform);
        ship.AddComponent<SpaceShooterController>().spaceship = ship.transform;
        ship.AddComponent<Rigidbody>().isKinematic = true;
        Body<MeshCollider>(Go("ColisionDetectObj", parent: ship.transform), 1).gameObject.AddComponent<ShipHit>();
        return player;
    }

    static void Level()
    {
        CameraAndFader();
        // Eight level texts are created hidden, so each test can see when the game shows them.
        foreach (var name in new[] { "text_start_level", "text_end_level", "text_level_complete", "text_enemys_destroyed",
                                     "text_level_score", "text_bonus_credits", "text_game_over", "text_highscore" })
            Go(name).AddComponent<GUIText>().enabled = false;
        Player();
    }

    static void Map()
    {
        CameraAndFader();
        // Seven spheres at z = 40, from x = -40 (i = 1) to x = 80 (i = 7). The orbit is a radius-5
        // trigger at z = 30 that leads to planet 3.
        for (int i = 1; i <= 7; i++) Go("Sphere" + i, -60 + 20 * i, 0, 40);
        for (int i = 1; i <= 3; i++) Go("Planet Mark " + i);
        var orbit = Go("orbit", 0, 0, 30);
        orbit.AddComponent<triggerOrbitScript>().loadlevel = 3;
        Body<Collider>(orbit, 5, true);
        Body<Collider>(Go("spaceship"), 1).gameObject.AddComponent<AsteroidsController>();
    }

    protected static ScoreSystem Start(int level)
    {
        Engine.Scene(0, "MainMenu", () => { });
        Engine.Scene(1, "Map", Map);
        for (int i = 2; i <= 5; i++) Engine.Scene(i, "Level" + i, Level);
        // Kept inactive until the fields are set. Every Texture2D field gets a texture named after
        // it, which is why HUD assertions look for names such as "bar_blue_logo".
        var system = new GameObject("GameSystem") { active = false };
        var score = system.AddComponent<ScoreSystem>();
        score.mySkin = new GUISkin { customStyles = new GUIStyle[7] };
        foreach (var f in typeof(ScoreSystem).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            f.SetValue(score, new Texture2D { name = f.Name });
        foreach (var f in new[] { "FirstWeapon", "dualLaser", "tripleLaser", "quadLaser", "shipExplosion" })
            typeof(ScoreSystem).GetField(f).SetValue(score, Prefab(f).transform);
        // The player prefab is the copy that respawns clone; activation and then loading the
        // chosen scene must come last.
        score.spaceship = Engine.Prefab(Player()).transform;
        score.gameSystemObj = system.transform;
        system.active = true;
        Engine.Load(level);
        return score;
    }
}
