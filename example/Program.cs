// The start: does the engine's part for the shooter game (ScoreSystem) in the engine stand-in. It
// builds the game's objects as plain objects with blank placeholder art (no scene files), starts in
// the level (scene 2) and reads standard input a line at a time:
//   NAME... N     hold those keys and buttons (NAME=VALUE sets an axis) for N frames of 0.02 s, then let go
//   click X Y     click at a point in GUI coordinates, one frame
//   type TEXT     type text into the focused field, one frame
// After each line it prints what the last frame drew, the enabled GUITexts, the scene and the ship.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static T Collide<T>(GameObject go, float radius, bool trigger = false) where T : Collider, new()
    {
        var c = go.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>"playerObject" holding "spaceship", which holds the ship's collider "ColisionDetectObj".</summary>
    static GameObject Player()
    {
        var player = Make("playerObject");
        var ship = Make("spaceship", parent: player.transform);
        ship.AddComponent<SpaceShooterController>().spaceship = ship.transform;
        ship.AddComponent<Rigidbody>().isKinematic = true;
        var hull = Make("ColisionDetectObj", parent: ship.transform);
        Collide<MeshCollider>(hull, 1);
        hull.AddComponent<ShipHit>();
        return player;
    }

    static Transform Prefab(GameObject go) => Engine.Prefab(go).transform;

    /// <summary>The camera and the fader that ScoreSystem animates.</summary>
    static void CameraAndFader(float y, float z)
    {
        var camera = Make("Main Camera", 0, y, z);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();
        camera.AddComponent<BlurEffect>().enabled = false;
        Make("BLACK").AddComponent<Animation>();
    }

    static void Level()
    {
        CameraAndFader(10, -30);
        foreach (var name in new[] { "text_start_level", "text_end_level", "text_level_complete", "text_enemys_destroyed",
                                     "text_level_score", "text_bonus_credits", "text_game_over", "text_highscore" })
            Make(name).AddComponent<GUIText>().enabled = false;
        Player();

        var rocket2 = Make("rocket2");
        rocket2.tag = "Rockets";
        Collide<Collider>(rocket2, 1);
        var enemy = Make("enemy", 10, 0, 90);
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        var ai = enemy.AddComponent<ai_05>();
        ai.ship = enemy.transform;
        ai.rocket2 = Prefab(rocket2);
        Collide<Collider>(Make("EnemyTrigger", 10, 0, 90, enemy.transform), 40, true).gameObject.AddComponent<EnemyTriggerScript>();

        var powerUp = Make("powerUp", 0, 0, 20);
        var pickup = powerUp.AddComponent<powerupscript>();
        pickup.powerUp_obj = powerUp;
        pickup.powerUp_Credits = true;
        powerUp.AddComponent<AudioSource>().clip = new AudioClip { name = "pickup", length = 1 };
        powerUp.AddComponent<Renderer>();
        Collide<Collider>(powerUp, 1, true);

        Collide<Collider>(Make("levelEnd", 0, 0, 160), 50, true).gameObject.AddComponent<loadLevel_02>();
    }

    static void Map()
    {
        CameraAndFader(20, -60);
        for (int i = 1; i <= 7; i++) Make("Sphere" + i, -90 + 30 * i, 0, 40);
        // The planets of levels 4, 3 and 5, each with its mark and orbit.
        for (int i = 1; i <= 3; i++)
        {
            var planet = GameObject.Find("Sphere" + i).transform.position;
            Make("Planet Mark " + i, planet.x, 5, planet.z);
            var orbit = Make("orbit " + i, planet.x, 0, planet.z);
            orbit.AddComponent<triggerOrbitScript>().loadlevel = i == 1 ? 4 : i == 2 ? 3 : 5;
            Collide<Collider>(orbit, 12, true);
        }
        var ship = Make("spaceship", -30, 0, 0);
        ship.AddComponent<AsteroidsController>();
        Collide<Collider>(ship, 1);
    }

    static void GameSystem()
    {
        var system = new GameObject("GameSystem") { active = false };
        var score = system.AddComponent<ScoreSystem>();
        score.mySkin = new GUISkin { customStyles = Enumerable.Range(0, 7).Select(i => new GUIStyle()).ToArray() };
        foreach (var f in typeof(ScoreSystem).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            f.SetValue(score, new Texture2D());
        score.gameSystemObj = system.transform;
        score.FirstWeapon = Prefab(Make("laser"));
        score.dualLaser = Prefab(Make("dualLaser"));
        score.tripleLaser = Prefab(Make("tripleLaser"));
        score.quadLaser = Prefab(Make("quadLaser"));
        score.shipExplosion = Prefab(Make("shipExplosion"));
        score.spaceship = Prefab(Player());
        system.active = true;
    }

    static void Print()
    {
        foreach (var d in Engine.Drawn.Where(d => !string.IsNullOrEmpty(d.text))) Console.WriteLine("  " + d);
        foreach (var go in Engine.Live())
            if (go.GetComponent<GUIText>() is GUIText t && t.enabled) Console.WriteLine($"  GUIText {go.name}: {t.text}");
        var ship = GameObject.Find("spaceship");
        Console.WriteLine($"scene {Application.loadedLevel}, spaceship {(ship ? ship.transform.position.ToString() : "gone")}");
    }

    static void Main()
    {
        Engine.Scene(0, "MainMenu", () => Make("Main Camera").AddComponent<Camera>());
        Engine.Scene(1, "Map", Map);
        for (int level = 2; level <= 5; level++) Engine.Scene(level, "Level" + level, Level);
        GameSystem();
        Engine.Load(2);
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            int frames = 1;
            if (words[0] == "click") Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
            else if (words[0] == "type") Engine.Type(line.Substring(line.IndexOf("type") + 5));
            else if (!int.TryParse(words[^1], out frames)) { Console.WriteLine("? " + line); continue; }
            var names = words[0] == "click" || words[0] == "type" ? new string[0] : words[..^1];
            foreach (var axis in names.Where(n => n.Contains('='))) Engine.Axis(axis.Split('=')[0], float.Parse(axis.Split('=')[1]));
            Engine.Hold(names.Where(n => !n.Contains('=')).ToArray());
            for (int i = 0; i < frames && !Engine.Quit; i++) Engine.Step(0.02f);
            foreach (var axis in names.Where(n => n.Contains('='))) Engine.Axis(axis.Split('=')[0], 0);
            Engine.Hold();
            Console.WriteLine($"> {line}");
            Print();
        }
    }
}
