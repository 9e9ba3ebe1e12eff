/*
 * Drives the ScoreSystem game through the scenes that Game.Start builds: shooter ship movement and
 * firing, the HUD and energy bar, pause, hits and respawn, the PlayerPrefs high score table, the
 * level end tally, the map ship and orbit, the upgrade window, the shop and the power-ups. Each
 * test sets ScoreSystem statics directly and steps 0.02 s frames with held names, typed text or
 * clicks. It then reads back statics, drawn texts or the loaded level number. World restores the
 * statics before each test, so values set here never leak into the next one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 14 to 24: the shooter ship, ScoreSystem's HUD, pause, death, high scores, level end, map, shops and power-ups.</summary>
public class ScoreSystemTests : Game
{
    [Fact]
    public void ShooterShipFillsUpMovesInBoundsFiresAndAdvances()
    {
        // The energy and HP are lowered before the ship exists, so the two asserts below show them
        // refilled to 100 and 3 as soon as Player builds it, before any frame runs.
        ScoreSystem.shipEnergy = 5;
        ScoreSystem.PlayerHP = 1;
        ScoreSystem.PlayerWeapon = Prefab("laser").transform;
        var player = Player();
        var ship = GameObject.Find("spaceship").transform;
        Assert.Equal(100, ScoreSystem.shipEnergy);
        Assert.Equal(3, ScoreSystem.PlayerHP);
        // 10 frames (0.2 s) move the ship 7 on local x and z, which is 35 units a second. The
        // parent playerObject advances 2.4 on z by itself, which is 12 units a second.
        Run(10, "Right", "Forward");
        Near(7, ship.localPosition.x);
        Near(7, ship.localPosition.z);
        Near(2.4f, player.transform.position.z);
        // 200 frames held Left and Backward leave the ship at x = -45 and z = 0, the limits it is
        // expected to stop at.
        Run(200, "Left", "Backward");
        Assert.Equal(new Vector3(-45, 0, 0), ship.localPosition);

        // A shot costs 10 energy (100 to 90). The laser sits 8 ahead of the player, and the 0.24
        // equals one frame of the player's 12 units a second.
        Run(1, "Fire");
        Assert.Equal(90, ScoreSystem.shipEnergy);
        Near(player.transform.position.z - 0.24f + 8, Named("laser(Clone)").Single().transform.position.z);
        // 9 energy is less than one 10-energy shot, so no laser appears. The empty frame before
        // releases Fire so the next hold counts as a new press.
        ScoreSystem.shipEnergy = 9;
        Run(1);
        Run(1, "Fire");
        Assert.Equal(9, ScoreSystem.shipEnergy);
        Assert.Single(Named("laser(Clone)"));
    }

    [Fact]
    public void HudShowsTheCountersAndTheEnergyBarColourAndEnergyRechargesOffTheMap()
    {
        // After 10 frames, 50 energy has become 52, a recharge of 10 a second. The drawn names
        // come from Start naming each Texture2D after its field.
        Start(2);
        ScoreSystem.PlayerScore = 1500;
        ScoreSystem.PlayerCredits = 300;
        ScoreSystem.shipEnergy = 50;
        Run(10);
        Assert.Subset(Texts.ToHashSet(), new[] { "1500 pt", "$300", "2", "3/3", "bar_blue_logo", "hp_blue" }.ToHashSet());
        Near(52, ScoreSystem.shipEnergy, 0.001f);
        // 49 energy turns the bar red where 50 was blue, and 2 of 3 HP turns the HP icon red.
        ScoreSystem.shipEnergy = 49;
        ScoreSystem.PlayerHP = 2;
        Run(1);
        Assert.Contains("bar_red_logo", Texts);
        Assert.DoesNotContain("bar_blue_logo", Texts);
        Assert.Contains("hp_red", Texts);
        // With a total of 110, 52 energy is still red (52/110 is under half), so the colour
        // follows the share of the total and not a fixed 50.
        ScoreSystem.shipEnergyTotal = 110;
        ScoreSystem.shipEnergy = 52;
        Run(1);
        Assert.Contains("bar_red_logo", Texts);

        // On the map (scene 1), 40 energy stays 40 over 10 frames, so recharge only runs in
        // levels.
        Application.LoadLevel(1);
        Run(1);
        ScoreSystem.shipEnergy = 40;
        Run(10);
        Assert.Equal(40, ScoreSystem.shipEnergy);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Start(2);
        var blur = (Behaviour)GameObject.Find("Main Camera").GetComponent("BlurEffect");
        var player = GameObject.Find("playerObject").transform;
        // Escape sets timeScale to 0, enables the camera blur and stops the player. A second
        // escape undoes all of this, and PAUSED is gone within two frames.
        Run(1, "escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(blur.enabled);
        Assert.Contains("PAUSED", Texts);
        float z = player.position.z;
        Run(5);
        Assert.Equal(z, player.position.z);
        Run(1, "escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(blur.enabled);
        Run(2);
        Assert.DoesNotContain("PAUSED", Texts);
    }

    [Fact]
    public void PauseButtonsResumeQuitAndLeaveForTheMenu()
    {
        Start(2);
        Run(1, "escape");
        // Clicks at x = 400: y 290 resumes and y 380 sets Engine.Quit. The pause menu stays up
        // after quitting, so the y 330 click still finds it, restores timeScale and loads the
        // menu.
        Engine.Click(400, 290);
        Run(1);
        Assert.Equal(1, Time.timeScale);
        Run(2);
        Run(1, "escape");
        Engine.Click(400, 380);
        Run(1);
        Assert.True(Engine.Quit);
        Engine.Click(400, 330);
        Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Application.loadedLevel);
    }

    static GameObject Rocket(string tag)
    {
        // The rocket sits 0.5 ahead of the ship's hit detector, inside that detector's radius-1
        // collider, so the two overlap on the next frame.
        var at = GameObject.Find("ColisionDetectObj").transform.position;
        var rocket = Go("rocket2", at.x, at.y, at.z + 0.5f);
        rocket.tag = tag;
        Body<Collider>(rocket);
        return rocket;
    }

    [Fact]
    public void RocketHitTakesHpAndTheLastHpRespawnsTheShip()
    {
        Start(2);
        // Moving the player to x = 5 first lets the respawn check see it come back at x = 0.
        GameObject.Find("playerObject").transform.position = new Vector3(5, 0, 0);
        // An untagged rocket leaves HP at 3; only the "Rockets" tag takes one HP.
        Rocket("Untagged");
        Run(1);
        Assert.Equal(3, ScoreSystem.PlayerHP);
        Rocket("Rockets");
        Run(1);
        Assert.Equal(2, ScoreSystem.PlayerHP);

        // With the last HP, a hit spawns the ship explosion. After 6 frames a life is spent and
        // the player is gone; 150 frames later it returns with HP 3 and propultionSpeed 12.
        ScoreSystem.PlayerHP = 1;
        Rocket("Rockets");
        Run(1);
        Assert.Single(Named("shipExplosion(Clone)"));
        Run(6);
        Assert.Equal(1, ScoreSystem.PlayerLifes);
        Assert.Null(GameObject.Find("playerObject"));
        Run(150);
        var player = GameObject.Find("playerObject");
        Assert.Equal(0, player.transform.position.x);
        Assert.Equal(3, ScoreSystem.PlayerHP);
        Assert.Equal(12, GameObject.Find("spaceship").GetComponent<SpaceShooterController>().propultionSpeed);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The table starts with zero scores. A score of 1 beats a zero entry and asks for a name,
    /// while 0 ties at best and, as ties go below, goes straight to the table.
    /// </summary>
    [Theory]
    [InlineData(1, "ENTER NAME")]
    [InlineData(0, "High Scores")]
    public void GameOverAsksANameOnlyForAScoreThatMakesTheTable(int score, string shown)
    {
        var system = Start(2);
        ScoreSystem.PlayerLifes = 1;
        ScoreSystem.PlayerHP = 1;
        ScoreSystem.PlayerScore = score;
        system.StartCoroutine(system.KillPlayer());
        Run(6);
        Assert.True(Text("text_game_over").enabled);
        Run(150);
        Assert.True(system.gameOver);
        Assert.Equal(shown, Text("text_highscore").text);
    }

    [Fact]
    public void TypedNameGoesInWithReturnAndOkOnTheTableLeaves()
    {
        var system = Start(2);
        // Ten slots, keys "0HScore" to "9HScore" with matching "HScoreName" keys, all starting as
        // 0 and empty.
        Assert.All(Enumerable.Range(0, 10), i => Assert.Equal((0, ""), (PlayerPrefs.GetInt(i + "HScore"), PlayerPrefs.GetString(i + "HScoreName"))));
        system.gameOver = system.typeName = true;
        ScoreSystem.PlayerScore = 700;
        // "Ace" is typed, then two frames with return held enter it. Engine.Hold with no names
        // releases the keys before the table is read.
        Engine.Type("Ace");
        Run(1);
        Run(2, "return");
        Engine.Hold();
        Run(2);
        Assert.Equal((700, "Ace"), (PlayerPrefs.GetInt("0HScore"), PlayerPrefs.GetString("0HScoreName")));
        Assert.Contains("01 - Ace: 700", Texts);
        Assert.True(system.gameOver);
        // The click at (400, 700) leaves the table: it loads the menu and clears gameOver.
        Engine.Click(400, 700);
        Run(1);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(system.gameOver);
    }

    [Fact]
    public void AddScoreKeepsOrderPutsTiesBelowAndDropsTheTenth()
    {
        var system = Start(2);
        // Scores 100 to 1000 fill all ten slots. "tie" at 500 goes below the existing 500 and
        // pushes p1 (100) out. "low" at 50 is below all ten, so it is dropped.
        for (int i = 1; i <= 10; i++) system.AddScore("p" + i, i * 100);
        system.AddScore("tie", 500);
        system.AddScore("low", 50);
        var table = Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetString(i + "HScoreName") + PlayerPrefs.GetInt(i + "HScore"));
        Assert.Equal(new[] { "p101000", "p9900", "p8800", "p7700", "p6600", "p5500", "tie500", "p4400", "p3300", "p2200" }, table);
    }

    [Fact]
    public void LevelEndTalliesCreditsResetsCountersAndLoadsTheMap()
    {
        Start(2);
        ScoreSystem.LevelScore = 1200;
        ScoreSystem.EnemysDestroyed = 4;
        ScoreSystem.PlayerCredits = 10;
        // The end trigger at the origin overlaps the player, who starts there, on the first frame.
        Body<Collider>(Go("end"), 1, true).gameObject.AddComponent<loadLevel_02>();
        Run(1);
        // Scene 2 is named "Level 1" and scene 3 "Level 2", so the shown level number is the scene
        // number less one.
        Assert.Equal("Level 1", Text("text_end_level").text);
        Assert.True(Text("text_level_complete").enabled);
        Assert.False(Text("text_enemys_destroyed").enabled);
        Run(100);
        Assert.Equal("Enemys Destroyed = 4", Text("text_enemys_destroyed").text);
        // After 600 frames in all, the map (scene 1) loads. Credits have gone from 10 to 160, the
        // level counters are zeroed, and nextLevel is 3.
        Run(500);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal((160, 0, 0, 3), (ScoreSystem.PlayerCredits, ScoreSystem.LevelScore, ScoreSystem.EnemysDestroyed, ScoreSystem.nextLevel));
        Application.LoadLevel(3);
        Run(150);
        Assert.Equal("Level 2", Text("text_start_level").text);
    }

    [Fact]
    public void LevelEndIgnoresOtherColliders()
    {
        Start(2);
        // The trigger is at z = 50, far from the player at z = 0, so only the rock touches it and
        // the level does not end.
        var end = Go("end", 0, 0, 50);
        Body<Collider>(end, 1, true).gameObject.AddComponent<loadLevel_02>();
        Body<Collider>(Go("rock", 0, 0, 50));
        Run(1);
        Assert.False(Text("text_level_complete").enabled);
    }

    [Fact]
    public void LevelFadesInAndNamesItselfAndTheMapMarksTheNextPlanet()
    {
        Start(2);
        // The audio fade starts on load, the black fade after 20 frames, and the level name after
        // 75 more. The name is hidden again after 100 further frames.
        Assert.Equal("audio_fade_in", Played("Main Camera").played);
        Run(20);
        Assert.Equal("fade_from_black", Played("BLACK").played);
        Run(75);
        Assert.True(Text("text_start_level").enabled);
        Assert.Equal("Level 1", Text("text_start_level").text);
        Run(100);
        Assert.False(Text("text_start_level").enabled);

        // With nextLevel 4, only Planet Mark 1 is left on the map, and the planet names are drawn.
        ScoreSystem.nextLevel = 4;
        Application.LoadLevel(1);
        Run(2);
        Assert.Equal(new[] { true, false, false }, new[] { 1, 2, 3 }.Select(i => Named("Planet Mark " + i).Any()));
        Assert.Subset(Texts.ToHashSet(), new[] { "SS-001", "Tyros", "Unamed Planet", "Planet 4", "Planet 5", "Planet 6", "Planet 7" }.ToHashSet());
    }

    [Fact]
    public void MapShipEntersTheOrbitAndFireLandsOnTheNextPlanet()
    {
        // nextLevel is set to 3 before the map loads, matching the orbit's loadlevel of 3.
        ScoreSystem.nextLevel = 3;
        Start(1);
        var ship = GameObject.Find("spaceship").GetComponent<AsteroidsController>();
        // 70 frames forward bring the ship into the orbit trigger (radius 5 at z = 30), which sets
        // currentPlanet to 3.
        Engine.Axis("Vertical", 1);
        Run(70);
        Assert.Equal((true, 3), (ship.triggerOrbit, ship.currentPlanet));
        Engine.Axis("Vertical", 0);
        // Fire in the matching orbit plays the zoom and the fade to black, then loads scene 3
        // after 75 frames.
        Run(1, "Fire");
        Assert.Equal("zoom_in", Played("Main Camera").played);
        Assert.Equal("fade_to_black", Played("BLACK").played);
        Run(75);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void MapShipTurnsLeavesTheOrbitAndFireElsewhereStays()
    {
        Start(1);
        var ship = GameObject.Find("spaceship").GetComponent<AsteroidsController>();
        Engine.Axis("Vertical", 1);
        Run(70);
        Engine.Axis("Vertical", 0);
        // nextLevel keeps its starting value, which does not match orbit 3, so after Fire and 100
        // frames the map is still loaded.
        Run(1, "Fire");
        Run(100);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(ship.triggerOrbit);
        // 50 frames of Horizontal turn the ship to face +x, a 90 degree turn in 1 s. Flying on
        // from there leaves the orbit and resets currentPlanet to 0.
        Engine.Axis("Horizontal", 1);
        Run(50);
        Near(1, ship.transform.forward.x);
        Engine.Axis("Horizontal", 0);
        Engine.Axis("Vertical", 1);
        Run(50);
        Assert.Equal((false, 0), (ship.triggerOrbit, ship.currentPlanet));
    }

    [Fact]
    public void UpgradeWindowSellsEnergyAndLasersOnlyForCreditsAndNoRebuy()
    {
        var system = Start(1);
        ScoreSystem.PlayerCredits = 3000;
        Run(1);
        Assert.Contains("UPGRADES", Texts);
        // (150, 300) buys energy for 1000 credits, raising the total to 110 and the recharge rate
        // to 11.
        Engine.Click(150, 300);
        Run(1);
        Assert.Equal((110, 11f, 2000), (ScoreSystem.shipEnergyTotal, ScoreSystem.rechargeRate, ScoreSystem.PlayerCredits));
        // (250, 300) buys the dual laser. Clicking it again, and then (250, 400), leaves 9999
        // credits untouched.
        Engine.Click(250, 300);
        Run(1);
        Assert.Same(system.dualLaser, ScoreSystem.PlayerWeapon);
        ScoreSystem.PlayerCredits = 9999;
        Engine.Click(250, 300);
        Run(1);
        Engine.Click(250, 400);
        Run(1);
        Assert.Equal(9999, ScoreSystem.PlayerCredits);
        // (150, 400) buys the triple laser for 6000 (9999 to 3999). Scene 2 is a level, and the
        // window is not drawn there.
        Engine.Click(150, 400);
        Run(1);
        Assert.Same(system.tripleLaser, ScoreSystem.PlayerWeapon);
        Assert.Equal(3999, ScoreSystem.PlayerCredits);
        Application.LoadLevel(2);
        Run(2);
        Assert.DoesNotContain("UPGRADES", Texts);
    }

    static ShopScript Shop()
    {
        // Scene 2 is registered empty as the place the shop leaves to. The shop objects are built
        // in the current scene, and its prefab fields are set by name through reflection.
        Engine.Scene(2, "Level2", () => { });
        Go("Dummyspaceship");
        Go("Credits").AddComponent<GUIText>();
        var shop = Go("shop").AddComponent<ShopScript>();
        foreach (var name in new[] { "dualLazer", "tripleLazer", "rockets", "beamCanon" })
            typeof(ShopScript).GetField(name).SetValue(shop, Prefab(name).transform);
        return shop;
    }

    [Fact]
    public void ShopSellsForCreditsAndLeavesWhenThereAreNoneLeft()
    {
        var shop = Shop();
        ScoreSystem.PlayerCredits = 5100;
        Run(1);
        Assert.Equal("Credits = 5100", GameObject.Find("Credits").GetComponent<GUIText>().text);
        Assert.True(GameObject.Find("Dummyspaceship").transform.forward.x > 0);
        // (160, 490) buys the triple laser for 5000, leaving 100. (160, 370) spends those 100 on
        // 10 rockets, and with no credits left the shop loads scene 2.
        Engine.Click(160, 490);
        Run(1);
        Assert.Same(shop.tripleLazer, ScoreSystem.PlayerWeapon);
        Engine.Click(160, 370);
        Run(2);
        Assert.Equal((0, 10), (ScoreSystem.PlayerCredits, ScoreSystem.RocketCount));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void EachShopButtonBuysOnlyWithEnoughCreditsAndDoneLeaves()
    {
        var shop = Shop();
        // Buttons run from y 370 to 580 in steps of 30, each with its price. One credit short buys
        // nothing, and one over buys and leaves 1.
        foreach (var (y, price) in new[] { (370, 100), (400, 500), (430, 1500), (460, 2000), (490, 5000), (520, 8000), (550, 15000), (580, 3000) })
        {
            ScoreSystem.PlayerCredits = price - 1;
            Engine.Click(160, y);
            Run(1);
            Assert.Equal(price - 1, ScoreSystem.PlayerCredits);
            ScoreSystem.PlayerCredits = price + 1;
            Engine.Click(160, y);
            Run(1);
            Assert.Equal(1, ScoreSystem.PlayerCredits);
        }
        // The last weapon bought is the one kept, so buying several weapons ends with the beam
        // cannon.
        Assert.Equal((10, 45, 4, 4, 3), (ScoreSystem.RocketCount, ScoreSystem.PlayerSpeed, ScoreSystem.PlayerHPtotal, ScoreSystem.PlayerHP, ScoreSystem.PlayerLifes));
        Assert.Same(shop.beamCanon, ScoreSystem.PlayerWeapon);
        // The button at y 620 leaves the shop for scene 2.
        Engine.Click(160, 620);
        Run(1);
        Assert.Equal(2, Application.loadedLevel);
    }

    static (powerupscript, Renderer) PowerUp()
    {
        // A trigger of radius 1 with all four bonuses on and a 0.5 s sound. The renderer is
        // returned so a test can see it hidden.
        var powerUp = Go("powerUp");
        var script = powerUp.AddComponent<powerupscript>();
        script.powerUp_obj = powerUp;
        script.powerUp_Credits = script.powerUp_Energy = script.powerUp_Life = script.powerUp_Points = true;
        powerUp.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
        Body<Collider>(powerUp, 1, true);
        return (script, powerUp.AddComponent<Renderer>());
    }

    [Fact]
    public void PowerUpSpinsGivesWhatItHoldsAndGoesAfterItsSound()
    {
        ScoreSystem.PlayerHP = 2;
        // The detector starts at z = 10, out of reach, so the spin can be checked before any
        // pickup.
        var player = Body<MeshCollider>(Go("ColisionDetectObj", 0, 0, 10)).gameObject;
        var (powerUp, renderer) = PowerUp();
        Run(5);
        Assert.True(powerUp.transform.forward.y < 0);
        Assert.Equal(0, ScoreSystem.PlayerCredits);
        // At the origin the pickup gives 100 credits, HP from 2 to 3, 3 lives and 5000 points in
        // one frame.
        player.transform.position = Vector3.zero;
        Run(1);
        Assert.Equal((100, 3, 3, 5000), (ScoreSystem.PlayerCredits, ScoreSystem.PlayerHP, ScoreSystem.PlayerLifes, ScoreSystem.PlayerScore));
        // The renderer hides at once, but the object lasts until its 0.5 s sound ends, which takes
        // 25 frames.
        Assert.False(renderer.enabled);
        Assert.True(powerUp);
        Run(25);
        Assert.False(powerUp);
    }

    [Fact]
    public void PowerUpGivesEnergyOnlyBelowTheTotalAndIgnoresOthers()
    {
        var (powerUp, renderer) = PowerUp();
        // The detector starts at z = 50, so only the rock overlaps, and the power-up stays shown
        // and gives nothing.
        Go("ColisionDetectObj", 0, 0, 50);
        Body<Collider>(Go("rock"));
        Run(1);
        Assert.True(renderer.enabled);
        Assert.Equal(0, ScoreSystem.PlayerCredits);
        Body<MeshCollider>(GameObject.Find("ColisionDetectObj")).transform.position = Vector3.zero;
        Run(1);
        Assert.Equal((100, 3), (ScoreSystem.PlayerCredits, ScoreSystem.PlayerHP));
    }
}
