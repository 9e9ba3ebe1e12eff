/*
 * Keeps the game's shared run state in static fields: score, HP, lives, credits, ship energy, the
 * current weapon and the next level. It draws the in-game HUD, the pause window, the map's upgrade
 * shop, the map's planet labels and the game-over name entry and high-score table through OnGUI.
 * Coroutines drive the timed flow: StartMap fades a scene in, EndLevel turns level score into
 * credits and returns to scene 1, KillPlayer handles hits, respawns and game over, and LoadPlanet
 * loads the scene in nextLevel. High scores live in PlayerPrefs under the keys "<slot>HScore" and
 * "<slot>HScoreName" for slots 0 to 9, and are cached in the score0..score9 and name0..name9
 * fields for drawing.
 */
using UnityEngine;
using System.Collections;

public class ScoreSystem : MonoBehaviour {
	 /// <summary>
	 /// Static fields persist across scene loads and are shared with any other script. Only
	 /// PlayerScore is reset here (in Awake), along with LevelScore and EnemysDestroyed, which
	 /// EndLevel clears.
	 /// </summary>
	 public static int PlayerScore;
	 public static int PlayerHPtotal = 3;
	 /// <summary>
	 /// KillPlayer lowers this and refills it to PlayerHPtotal on respawn. The HUD shows the red HP
	 /// art whenever it is below the total.
	 /// </summary>
	 public static int PlayerHP = 3;
	 public static int PlayerLifes = 2;
	 public static int PlayerSpeed = 35;
	 public static int PlayerCredits;
	 public static int RocketCount;
	 public string playerName = "";
	 
	 //LEVEL SCORING
	 public static int LevelScore;
	 public static int EnemysDestroyed;
	 
	 //LEVELS
	 public static int nextLevel = 2;
	 /// <summary>
	 /// This is the number shown on the start and end banners. EndLevel advances it together with
	 /// nextLevel, so from their initial values of 1 and 2 the two stay one apart.
	 /// </summary>
	 int levelNumber = 1;
	 
	 //WEAPON
	 public static Transform PlayerWeapon;
	 public static int weaponEnergy = 10;
	 
	 //POSIX
	 public static int maxShipPosX = 45;
	 public static int minShipPosX = -45;
	 public static int maxShipPosZ = 10;
	 public static int minShipPosZ;
	 
	 //PROPULTION
	 public static int propultionSpeed = 12;
	 
	 //GUI
	 public GUISkin mySkin;
	 
	 //GUI Varables
	 public bool gameOver;
	 public bool typeName;
	 //pause
	 bool gamePaused;
	 /// <summary>
	 /// This is true from the moment Resume is chosen until PauseDelay clears it. While it holds,
	 /// Escape cannot pause again, and OnGUI keeps undoing the pause.
	 /// </summary>
	 bool gameUnpause;
	 //energy
	 public static float shipEnergy = 100;
	 /// <summary>
	 /// The maximum energy sets both the energy bar's length and the half-way point where the bar
	 /// switches from blue to red art. Shop upgrades raise it by 10.
	 /// </summary>
	 public static int shipEnergyTotal = 100;
	 /// <summary>
	 /// Energy regained per second of scaled time, so nothing recharges while paused (time scale
	 /// 0).
	 /// </summary>
	 public static float rechargeRate = 10;
	 /// <summary>
	 /// Scratch values reused by each of the three drawing loops in OnGUI.
	 /// </summary>
	 int energyBarPos;
	 int barVar;
	 //shop
	 public static bool shopGui;
	 
	 //rect
	 Rect windowRect = new Rect (Screen.width/5-80, (Screen.height - 285)/2, 205, 285);
	 /// <summary>
	 /// Centred on the screen size at construction; unlike windowRect, it is not recomputed in
	 /// Start.
	 /// </summary>
	 Rect pauseWindowPos = new Rect(Screen.width/2-120, Screen.height/2-130, 240, 162);
	 
	 //HIGH SCORES
	 	int score0; object name0;
	 	/// <summary>
	 	/// Cached copies of the ten PlayerPrefs slots, filled by UpdateHighScores and read only by
	 	/// ShowHighScores. Slot 0 holds the highest score.
	 	/// </summary>
	 	int score1; object name1;
	 	int score2; object name2;
	 	int score3; object name3;
	 	int score4; object name4;
	 	int score5; object name5;
	 	int score6; object name6;
	 	int score7; object name7;
	 	int score8; object name8;
	 	int score9; object name9;
	 
	  // ***** GAME OBJECT REFERENCES ***** 
	  public Transform gameSystemObj;
	  public Transform shipExplosion;
	  public Transform spaceship;
	  
	  /// <summary>
	  /// FirstWeapon becomes PlayerWeapon in Awake. The shop compares PlayerWeapon against the
	  /// three laser references to block rebuying the one already equipped.
	  /// </summary>
	  public Transform FirstWeapon;
	  public Transform dualLaser;
	  public Transform tripleLaser;
	  public Transform quadLaser;
	 
	 // *****GUI***** 
	 
	 //HP bar
	 public Vector2 hp_size = new Vector2(85, 80);
	 public Texture2D hp_bg;
	 public Texture2D hp_blue;
	 public Texture2D hp_red;
	 
	 public Vector2 barSize = new Vector2(60, 20);
	 
	 //Energy bar
	 public Texture2D bar_bg_top;
	 public Texture2D bar_bg_center;
	 public Texture2D bar_bg_bottom;
	 
	 public Texture2D bar_blue_start1;
	 public Texture2D bar_blue_start2;
	 public Texture2D bar_blue_center;
	 public Texture2D bar_blue_end1;
	 public Texture2D bar_blue_end2;
	 public Texture2D bar_blue_logo;
	 
	 public Texture2D bar_red_start1;
	 public Texture2D bar_red_start2;
	 public Texture2D bar_red_center;
	 public Texture2D bar_red_end1;
	 public Texture2D bar_red_end2;
	 public Texture2D bar_red_logo;
	 
	 //Shop
	 public Texture2D shopIcon_energy;
	 public Texture2D shopIcon_dualLaser;
	 public Texture2D shopIcon_tripleLaser;
	 public Texture2D shopIcon_quadLaser;
	
	/// <summary>
	/// Resets only the score. Lives, HP, credits and upgrades keep their static values.
	/// </summary>
	public void Awake () {
		// Keeps the object referenced by gameSystemObj alive across scene loads.
		DontDestroyOnLoad(gameSystemObj);
		PlayerScore = 0;
		PlayerWeapon = FirstWeapon;
		// Fills the cache first, then writes 0 and an empty name into any missing PlayerPrefs
		// slot. A missing int slot already reads back as 0.
		UpdateHighScores();
		CheckHighScores();
	}
	
	/// <summary>
	/// Runs after each scene load. Scene 1 is the map, scene 0 gets no fade-in, and every other
	/// scene fades in through StartMap.
	/// </summary>
	public void OnLevelWasLoaded () {
		// The upgrade window shows on the map (1) only.
		shopGui = Application.loadedLevel == 1;
		if (Application.loadedLevel != 0) StartCoroutine(StartMap());
		
		if (Application.loadedLevel == 1) {
			// Shows one planet marker chosen by nextLevel (3 to Mark 2, 4 to Mark 1, 5 to Mark 3).
			// Any other value, including the initial 2, leaves the markers as the scene set them.
			if (nextLevel == 3) {
			GameObject.Find("Planet Mark 1").SetActiveRecursively(false);
			GameObject.Find("Planet Mark 2").SetActiveRecursively(true);
			GameObject.Find("Planet Mark 3").SetActiveRecursively(false);
			}
			if (nextLevel == 4) {
			GameObject.Find("Planet Mark 1").SetActiveRecursively(true);
			GameObject.Find("Planet Mark 2").SetActiveRecursively(false);
			GameObject.Find("Planet Mark 3").SetActiveRecursively(false);
			}
			if (nextLevel == 5) {
			GameObject.Find("Planet Mark 1").SetActiveRecursively(false);
			GameObject.Find("Planet Mark 2").SetActiveRecursively(false);
			GameObject.Find("Planet Mark 3").SetActiveRecursively(true);
			}
		}
	}
	
	public void Start () {
		// Recomputes the shop window's position from the screen size at Start, replacing the value
		// set at construction.
		windowRect = new Rect (Screen.width/5-80, (Screen.height - 285)/2, 205, 285);
	}
	
	public void Update () {
	
		// Only sets the flag; OnGUI does the actual pausing. The gameUnpause check stops the same
		// Escape press that resumed from pausing again.
		if (gameUnpause == false && (Input.GetKeyDown(KeyCode.Escape))) gamePaused = true;

		//energy recharging
		if (Application.loadedLevel != 1) {
			// No recharge on the map. The last step can leave energy slightly above the total, for
			// example 99.9 + 10 × 0.02 = 100.1.
			if (shipEnergy < shipEnergyTotal) {
				// At rechargeRate 10 and 60 frames per second, each frame adds about 0.167.
				float rechargeAmmount = rechargeRate * Time.deltaTime;
				shipEnergy += rechargeAmmount;
			}
		}
	}
	
	/// <summary>
	/// Unity can call this several times per frame (layout and repaint passes), so every check
	/// below runs on each pass.
	/// </summary>
	public void OnGUI () {
		GUI.skin = mySkin;
		
		if (Application.loadedLevel != 1) {
			
			//Player Score
			GUI.Box(new Rect(10, 10, 140, 66), new GUIContent());
			GUI.Label(new Rect(15, 15, 130, 20), PlayerScore + " pt");
			GUI.Label(new Rect(15, 43, 130, 20), "$" + PlayerCredits);
		
			// ***** HP BAR *****
			GUI.BeginGroup(new Rect(Screen.width-hp_size.x-10, 10, hp_size.x, hp_size.y));
				GUI.Box(new Rect(0,0, hp_size.x, hp_size.y), hp_bg, GUIStyle.none);
				// Blue art only at full HP. Any loss, such as 2/3, switches to red.
				if (PlayerHP == PlayerHPtotal) GUI.Box(new Rect(0,0, hp_size.x, hp_size.y), hp_blue, GUIStyle.none);
				else GUI.Box(new Rect(0,0, hp_size.x, hp_size.y), hp_red, GUIStyle.none);
				GUI.Label(new Rect(15, 20, 50, 35), "x", GUI.skin.customStyles[2]);
				GUI.Label(new Rect(31, 15, 50, 35), "" + PlayerLifes, GUI.skin.customStyles[0]);
				GUI.Label(new Rect(41, 35, 35, 15), "HP", GUI.skin.customStyles[1]);
				GUI.Label(new Rect(41, 47, 35, 15), PlayerHP + "/" + PlayerHPtotal, GUI.skin.customStyles[1]);
			GUI.EndGroup();
			
			// ***** ENERGY BAR *****
			GUI.BeginGroup(new Rect(Screen.width-barSize.x-10, hp_size.y+20, barSize.x, barSize.y));
				// The background is a 25 px top, then 10 px middle segments, then a 29 px bottom.
				GUI.Box(new Rect(0, 0, barSize.x, 25), bar_bg_top, GUIStyle.none);
				
				energyBarPos = 25;
				// The loop runs for barVar = 0, 10, … up to total − 50. At a total of 100 that is
				// six segments (60 px), so the bottom starts at y 85 and the background is 114 px
				// tall. Each +10 upgrade adds one segment.
				for (barVar = 0; barVar <= shipEnergyTotal-50; barVar += 10) {
					GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_bg_center, GUIStyle.none);
					energyBarPos += 10;
				}
				
				GUI.Box(new Rect(0, energyBarPos, barSize.x, 29), bar_bg_bottom, GUIStyle.none);
			
			//blue bar
			if (shipEnergy >= shipEnergyTotal/100.0f * 50) {
				// The blue and red blocks share this geometry. The fill art is exactly
				// shipEnergyTotal pixels tall (20 start + segments + 20 end; 100 at a total of
				// 100). The outer group's top sits at 5 + total − energy and the inner offset is
				// energy − total, so the art's bottom stays fixed at y 5 + total while its top is
				// clipped lower as energy falls. Example: energy 80 gives an outer top of 25 and
				// an inner offset of −20.
				GUI.BeginGroup(new Rect(0, 5 + shipEnergyTotal - shipEnergy, barSize.x, shipEnergy));
					GUI.BeginGroup(new Rect(0, shipEnergy - shipEnergyTotal, barSize.x, barSize.y));
						GUI.Box(new Rect(0, 0, barSize.x, 10), bar_blue_start1, GUIStyle.none);
						GUI.Box(new Rect(0, 10, barSize.x, 10), bar_blue_start2, GUIStyle.none);
						
						energyBarPos = 20;
						for (barVar = 0; barVar <= shipEnergyTotal-50; barVar += 10) {
							GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_blue_center, GUIStyle.none);
							energyBarPos += 10;
						}
						
						GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_blue_end1, GUIStyle.none);
						energyBarPos += 10;
						GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_blue_end2, GUIStyle.none);
					GUI.EndGroup();
				GUI.EndGroup();
				// Integer division: at a total of 100, (100 − 42 + 5) / 2 = 31.
				GUI.Box(new Rect(0, (shipEnergyTotal-42+5)/2, barSize.x, 42), bar_blue_logo, GUIStyle.none);
			}
			
			//red bar
			if (shipEnergy < shipEnergyTotal/100.0f * 50) {
				// Same layout as the blue block. The conditions are exact complements, so only one
				// of the two draws: below half the total, for example energy 49.9 of 100.
				GUI.BeginGroup(new Rect(0, 5 + shipEnergyTotal - shipEnergy, barSize.x, shipEnergy));
					GUI.BeginGroup(new Rect(0, shipEnergy - shipEnergyTotal, barSize.x, barSize.y));
						GUI.Box(new Rect(0, 0, barSize.x, 10), bar_red_start1, GUIStyle.none);
						GUI.Box(new Rect(0, 10, barSize.x, 10), bar_red_start2, GUIStyle.none);
						
						energyBarPos = 20;
						for (barVar = 0; barVar <= shipEnergyTotal-50; barVar += 10) {
							GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_red_center, GUIStyle.none);
							energyBarPos += 10;
						}
						
						GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_red_end1, GUIStyle.none);
						energyBarPos += 10;
						GUI.Box(new Rect(0, energyBarPos, barSize.x, 10), bar_red_end2, GUIStyle.none);
					GUI.EndGroup();
				GUI.EndGroup();
				GUI.Box(new Rect(0, (shipEnergyTotal-42+5)/2, barSize.x, 42), bar_red_logo, GUIStyle.none);
			}
			// Closes the energy-bar group opened before the background.
			GUI.EndGroup();
			
		}
		
		if (gamePaused == true) {
			// Set on every GUI pass while paused. The blur is found by name on the "Main Camera"
			// object.
			Time.timeScale = 0.0f;
			((Behaviour)GameObject.Find ("Main Camera").GetComponent("BlurEffect")).enabled = true;
			GUI.Window (0, pauseWindowPos, id => PauseGUI(), "PAUSED");
		}
			
		if (gameUnpause == true) {
			((Behaviour)GameObject.Find ("Main Camera").GetComponent("BlurEffect")).enabled = false;
			// Restores normal time before clearing the pause.
			Time.timeScale = 1.0f;
			gamePaused = false;
			// This starts on each GUI pass while gameUnpause holds. The first PauseDelay to finish
			// clears it.
			StartCoroutine(PauseDelay());
		}
		
		if (shopGui == true) {
			// GUI.Window returns the dragged rectangle, so storing it keeps the window where the
			// player moved it.
			windowRect = GUI.Window (1, windowRect, ShopGUI, "UPGRADES");
		}
			
		if (Application.loadedLevel == 1) {
			int zoomSpecial = 10;
			GameObject planet1 = GameObject.Find("Sphere1");
			// WorldToScreenPoint measures y from the bottom of the screen while GUI measures from
			// the top, hence Screen.height − y below.
			Vector3 planetPos1 = Camera.main.WorldToScreenPoint(planet1.transform.position);
			// The label sits zoomSpecial px right of the planet and 10 × 4.1 = 41 px above it.
			// Each planet below uses its own offset and factor.
			GUI.Label(new Rect(planetPos1.x + zoomSpecial, Screen.height - (planetPos1.y + (zoomSpecial*4.1f)), 132, 38), "SS-001", GUI.skin.customStyles[3]);
			
			int zoomProtina = 20;
			GameObject planet2 = GameObject.Find("Sphere2");
			Vector3 planetPos2 = Camera.main.WorldToScreenPoint(planet2.transform.position);
			GUI.Label(new Rect(planetPos2.x + zoomProtina, Screen.height - (planetPos2.y + (zoomProtina*2.5f)), 115, 38), "Tyros", GUI.skin.customStyles[3]);
			
			int zoomMars = 30;
			GameObject planet3 = GameObject.Find("Sphere3");
			Vector3 planetPos3 = Camera.main.WorldToScreenPoint(planet3.transform.position);
			GUI.Label(new Rect(planetPos3.x + zoomMars, Screen.height - (planetPos3.y + (zoomMars*2)), 242, 38), "Unamed Planet", GUI.skin.customStyles[3]);
			
			int zoomGeral = 15;
			GameObject planet4 = GameObject.Find("Sphere4");
			Vector3 planetPos4 = Camera.main.WorldToScreenPoint(planet4.transform.position);
			GUI.Label(new Rect(planetPos4.x + zoomGeral, Screen.height - (planetPos4.y + (zoomGeral*3)), 162, 38), "Planet 4", GUI.skin.customStyles[3]);
			
			int zoomGeral2 = 25;
			GameObject planet5 = GameObject.Find("Sphere5");
			Vector3 planetPos5 = Camera.main.WorldToScreenPoint(planet5.transform.position);
			GUI.Label(new Rect(planetPos5.x + zoomGeral2, Screen.height - (planetPos5.y + (zoomGeral2*2)), 162, 38), "Planet 5", GUI.skin.customStyles[3]);
			
			int zoomGeral3 = 17;
			GameObject planet6 = GameObject.Find("Sphere6");
			Vector3 planetPos6 = Camera.main.WorldToScreenPoint(planet6.transform.position);
			GUI.Label(new Rect(planetPos6.x + zoomGeral3, Screen.height - (planetPos6.y + (zoomGeral3*3)), 162, 38), "Planet 6", GUI.skin.customStyles[3]);
			
			int zoomGeral4 = 10;
			GameObject planet7 = GameObject.Find("Sphere7");
			Vector3 planetPos7 = Camera.main.WorldToScreenPoint(planet7.transform.position);
			GUI.Label(new Rect(planetPos7.x + zoomGeral4, Screen.height - (planetPos7.y + (zoomGeral4*4)), 162, 38), "Planet 7", GUI.skin.customStyles[3]);
		}
	
		if (gameOver == true) {		
			// The entry box shows until AddScore clears typeName, then the table replaces it.
			if (typeName == true) TypeName();
			else ShowHighScores();
		}
	}
	
	// ***** COROUTINES ***** 
	
	public IEnumerator EndLevel () {
		// The text objects are looked up by name each time, so each one must exist in the level's
		// scene.
		GameObject.Find("text_end_level").transform.GetComponent<GUIText>().text = "Level " + levelNumber;
		GameObject.Find("text_end_level").transform.GetComponent<GUIText>().enabled = true;
		GameObject.Find("text_level_complete").transform.GetComponent<GUIText>().enabled = true;
		yield return new WaitForSeconds(2);
		GameObject.Find("text_enemys_destroyed").transform.GetComponent<GUIText>().text = "Enemys Destroyed = " + EnemysDestroyed;
		GameObject.Find("text_enemys_destroyed").transform.GetComponent<GUIText>().enabled = true;
		yield return new WaitForSeconds(1);
		GameObject.Find("text_level_score").transform.GetComponent<GUIText>().text = "Level Score = " + LevelScore;
		GameObject.Find("text_level_score").transform.GetComponent<GUIText>().enabled = true;
		yield return new WaitForSeconds(1);
		// Shows the running credit total, which the loop below raises live.
		GameObject.Find("text_bonus_credits").transform.GetComponent<GUIText>().text = "Bonus Credits = $" + PlayerCredits;
		GameObject.Find("text_bonus_credits").transform.GetComponent<GUIText>().enabled = true;
		yield return new WaitForSeconds(2);
		// Each 0.05 s step moves 500 of level score into 50 credits. Example: 1200 steps to 700,
		// 200, then −300, adding 150 credits over three steps.
		while (LevelScore > 0) {
			LevelScore -= 500;
			PlayerCredits += 50;
			GameObject.Find("text_level_score").transform.GetComponent<GUIText>().text = "Level Score = " + LevelScore;
			GameObject.Find("text_bonus_credits").transform.GetComponent<GUIText>().text = "Bonus Credits = $" + PlayerCredits;
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds(3);
		GameObject.Find("text_end_level").transform.GetComponent<GUIText>().enabled = false;
		GameObject.Find("text_level_complete").transform.GetComponent<GUIText>().enabled = false;
		GameObject.Find("text_enemys_destroyed").transform.GetComponent<GUIText>().enabled = false;
		GameObject.Find("text_level_score").transform.GetComponent<GUIText>().enabled = false;
		GameObject.Find("text_bonus_credits").transform.GetComponent<GUIText>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Main Camera").animation.Play("audio_fade_out");
		yield return new WaitForSeconds(0.4f);
		GameObject fader = GameObject.Find("BLACK");
		fader.animation.Play("fade_to_black");
		yield return new WaitForSeconds(1.6f);
		// Clears the per-level counters and advances both level counters before the map loads.
		LevelScore = 0;
		EnemysDestroyed = 0;
		levelNumber++;
		nextLevel++;
		// Loading scene 1 runs OnLevelWasLoaded, which opens the shop and shows the marker for the
		// new nextLevel.
		Application.LoadLevel(1);
	}
	
	public IEnumerator StartMap () {
		// Fades the audio and the black overlay in. Only in levels (not on the map) does a "Level
		// N" banner follow for 2 s.
		GameObject.Find ("Main Camera").animation.Play("audio_fade_in");
		yield return new WaitForSeconds(0.4f);
		GameObject fader = GameObject.Find("BLACK");
		fader.animation.Play("fade_from_black");
		yield return new WaitForSeconds(1);
		if (Application.loadedLevel != 1) {
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("text_start_level").transform.GetComponent<GUIText>().text = "Level " + levelNumber;
			GameObject.Find("text_start_level").transform.GetComponent<GUIText>().enabled = true;
			yield return new WaitForSeconds(2);
			GameObject.Find("text_start_level").transform.GetComponent<GUIText>().enabled = false;
		}
	}
		
	/// <summary>
	/// Each call removes one HP. Only the hit that brings it to zero explodes the ship and spends a
	/// life; a hit during the explosion's wait takes no second life.
	/// </summary>
	public IEnumerator KillPlayer () {
			PlayerHP--;
			if(PlayerHP == 0) {
				//Disables PlayerControls
				var playerShip = GameObject.Find("spaceship");
				var playerObject = GameObject.Find("playerObject");
				playerShip.transform.GetComponent<SpaceShooterController>().propultionSpeed = 0;
				playerShip.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				
				//Assigns position and rotation variables for explosion
				var playerShipPos = playerObject.transform.position;
				// Vector3 is a struct, so spawnPoint is a copy made before the explosion point is
				// changed below, and it keeps the old object's position.
				var spawnPoint = playerShipPos;
				// The explosion uses the ship's world x, and the parent's z offset by the ship's
				// local z.
				playerShipPos[0] = playerShip.transform.position.x;
				playerShipPos[2] = playerShipPos[2] + playerShip.transform.localPosition.z;
				var playerShipRot = playerObject.transform.rotation;
				
				//Instantiates the explosion around the position of the spaceship
				shipExplosion.transform.localScale = new Vector3(2,2,2);
				Instantiate (shipExplosion, playerShipPos, playerShipRot);
				yield return new WaitForSeconds(0.1f);
				
				//Player Lifes
				PlayerLifes--;
				// Lives drop before the check, so with PlayerLifes at 2 the first death respawns
				// and the second ends the game.
				Destroy(playerObject);
				
				if (PlayerLifes >= 1) {
					//Creates a new spaceship (starts at x = 0)
					yield return new WaitForSeconds(3);
					Transform newShip;
					// The respawn keeps the old y and z but is centred at x 0.
					spawnPoint[0] = 0;
					newShip = (Transform)Instantiate (spaceship, spawnPoint, playerShipRot);
					newShip.name = "playerObject";
					// Finds the new ship by name and re-enables its controls with the stored
					// propultionSpeed.
					GameObject.Find("spaceship").transform.GetComponent<SpaceShooterController>().enabled = true;
					GameObject.Find("spaceship").transform.GetComponent<SpaceShooterController>().propultionSpeed = propultionSpeed;
					GameObject.Find("spaceship").transform.GetComponent<Rigidbody>().isKinematic = true;
					// Full HP again, which returns the HUD to blue.
					PlayerHP = PlayerHPtotal;
				}
				
				else {
					GameObject.Find("text_game_over").transform.GetComponent<GUIText>().text = "Game Over";
					GameObject.Find("text_game_over").transform.GetComponent<GUIText>().enabled = true;
					yield return new WaitForSeconds(3);
					GameObject.Find("text_game_over").transform.GetComponent<GUIText>().enabled = false;
					gameOver = true;
					
					// Each pass overwrites typeName, so the value left comes from slot 9, the
					// lowest stored score. Name entry happens only when the score beats the tenth
					// place.
					for (int slot = 0; slot < 10; slot++) {
						if (PlayerPrefs.GetInt(slot + "HScore") < PlayerScore) typeName = true;
						else typeName = false;
					}
					
				}
			}
	}	
	
	/// <summary>
	/// Zooms and fades together, then after 1.5 s loads the scene index held in nextLevel.
	/// </summary>
	public IEnumerator LoadPlanet () {
		var cam = GameObject.Find("Main Camera");
		GameObject fader = GameObject.Find("BLACK");
		cam.animation.Play("zoom_in");
		fader.animation.Play("fade_to_black");
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(nextLevel);
	}
	
	// ***** GUIs ***** 
	
	public void ShopGUI (int windowID) {
		// Each tile is a blank button with a label drawn over it. Purchases change the static
		// fields directly, so they carry into the following levels.
		GUI.BeginGroup(new Rect(0, 25, 205, 230));
		//energy
		GUI.BeginGroup(new Rect(5, 5, 95, 105));
			if (GUI.Button(new Rect(0, 0, 95, 105), new GUIContent(), GUI.skin.customStyles[4])) {
				// This can be repeated. Each $1000 adds 10 to the maximum energy (one more bar
				// segment) and 1 per second to the recharge rate.
				if (PlayerCredits >= 1000) {
					PlayerCredits -= 1000;
					shipEnergyTotal += 10;
					rechargeRate += 1;
				}
			}
			GUI.Label(new Rect(11, 0, 75, 83), shopIcon_energy, GUI.skin.customStyles[5]);
			GUI.Label(new Rect(5, 65, 80, 25), "Energy Upgrade ($1000)", GUI.skin.customStyles[5]);
		GUI.EndGroup();
		//dual laser
		GUI.BeginGroup(new Rect(105, 5, 95, 105));
			if (GUI.Button(new Rect(0, 0, 95, 105), new GUIContent(), GUI.skin.customStyles[4])) {
				// Any laser can be bought whichever weapon is equipped, replacing it. Only the one
				// already equipped is refused.
				if (PlayerWeapon != dualLaser && PlayerCredits >= 2000) {
					PlayerCredits -= 2000;
					PlayerWeapon = dualLaser;
				}
			}
			GUI.Label(new Rect(11, 0, 75, 83), shopIcon_dualLaser, GUI.skin.customStyles[5]);
			GUI.Label(new Rect(5, 65, 80, 25), "Dual Laser ($2000)", GUI.skin.customStyles[5]);
		GUI.EndGroup();
		//triple laser
		GUI.BeginGroup(new Rect(5, 115, 95, 105));
			if (GUI.Button(new Rect(0, 0, 95, 105), new GUIContent(), GUI.skin.customStyles[4])) {
				if (PlayerWeapon != tripleLaser && PlayerCredits >= 6000) {
					PlayerCredits -= 6000;
					PlayerWeapon = tripleLaser;
				}
			}
			GUI.Label(new Rect(11, 0, 75, 83), shopIcon_tripleLaser, GUI.skin.customStyles[5]);
			GUI.Label(new Rect(5, 65, 80, 25), "Triple Laser ($6000)", GUI.skin.customStyles[5]);
		GUI.EndGroup();
		//quad laser
		GUI.BeginGroup(new Rect(105, 115, 95, 105));
			if (GUI.Button(new Rect(0, 0, 95, 105), new GUIContent(), GUI.skin.customStyles[4])) {
				if (PlayerWeapon != quadLaser && PlayerCredits >= 10000) {
					PlayerCredits -= 10000;
					PlayerWeapon = quadLaser;
				}
			}
			GUI.Label(new Rect(11, 0, 75, 83), shopIcon_quadLaser, GUI.skin.customStyles[5]);
			GUI.Label(new Rect(5, 65, 80, 25), "Quad Laser ($10000)", GUI.skin.customStyles[5]);
		GUI.EndGroup();
		GUI.EndGroup();
		GUI.Label(new Rect(5, 250, 195, 20), "$" + PlayerCredits);
		// The drag area covers the whole window.
		GUI.DragWindow(new Rect(0,0,10000, 10000));
	}
	
	public void PauseGUI () {
				if (GUI.Button(new Rect(5,25,230,39),"Resume")) gameUnpause = true;
				if (GUI.Button(new Rect(5,69,230,39), "Main Menu")) {
					// Time scale is global and outlives the scene load, so it is reset before
					// leaving.
					Time.timeScale = 1.0f;
					gamePaused = false;
					gameUnpause = false;
					Application.LoadLevel("MainMenu");
				}
				if (GUI.Button(new Rect(5,113,230,39), "Quit")) Application.Quit();
				// Escape inside the pause window resumes, like the Resume button, once the pause holds
				// (the frame runs at time scale 0), so the press that paused does not resume at once.
				if (Input.GetKeyDown(KeyCode.Escape) && Time.deltaTime == 0.0f) gameUnpause = true;
	}
	
	/// <summary>
	/// The 0.02 s wait runs in scaled time, after the time scale is back to 1.
	/// </summary>
	public IEnumerator PauseDelay () {
		//delay in the pause this 
		yield return new WaitForSeconds(0.02f);
		// Ends the unpause window, so Escape can pause again.
		gameUnpause = false;
	}
	
	// ***** HIGH SCORES ***** 
	
	public void UpdateHighScores() { 
		// Reads all ten slots. A missing key reads as 0 or an empty string.
		score0 = PlayerPrefs.GetInt("0HScore"); name0 = PlayerPrefs.GetString("0HScoreName");
		score1 = PlayerPrefs.GetInt("1HScore"); name1 = PlayerPrefs.GetString("1HScoreName");
		score2 = PlayerPrefs.GetInt("2HScore"); name2 = PlayerPrefs.GetString("2HScoreName"); 
		score3 = PlayerPrefs.GetInt("3HScore"); name3 = PlayerPrefs.GetString("3HScoreName"); 
		score4 = PlayerPrefs.GetInt("4HScore"); name4 = PlayerPrefs.GetString("4HScoreName"); 
		score5 = PlayerPrefs.GetInt("5HScore"); name5 = PlayerPrefs.GetString("5HScoreName"); 
		score6 = PlayerPrefs.GetInt("6HScore"); name6 = PlayerPrefs.GetString("6HScoreName"); 
		score7 = PlayerPrefs.GetInt("7HScore"); name7 = PlayerPrefs.GetString("7HScoreName"); 
		score8 = PlayerPrefs.GetInt("8HScore"); name8 = PlayerPrefs.GetString("8HScoreName"); 
		score9 = PlayerPrefs.GetInt("9HScore"); name9 = PlayerPrefs.GetString("9HScoreName"); 
	}
 
	public void TypeName() { 
		GameObject.Find("text_highscore").transform.GetComponent<GUIText>().text = "ENTER NAME";
		GameObject.Find("text_highscore").transform.GetComponent<GUIText>().enabled = true;
		// Screen.height/6*3 is integer math, so a height of 1080 gives 540.
		GUI.BeginGroup(new Rect(Screen.width/2-120, Screen.height/6*3, 243, 98));
			GUI.Box(new Rect(0,0,243,98), new GUIContent());
			GUI.SetNextControlName("nameField");
			// Input is capped at 25 characters.
			playerName = GUI.TextField(new Rect(5, 5, 230, 39), playerName, 25);
			// The OK button and the Return key's release below both submit. AddScore clears typeName,
			// so the table replaces the entry box on the next GUI pass, with Return no longer held.
			if (GUI.Button(new Rect(5, 49, 230, 39),"OK")) AddScore(playerName, PlayerScore);
			// Focus is forced on every pass, so typing goes straight into the field.
			GUI.FocusControl("nameField");
		GUI.EndGroup();
		if (Input.GetKeyUp(KeyCode.Return)) AddScore(playerName, PlayerScore);
	} 

	/// <summary>
	/// This is an insertion into the descending table. Walking down from slot 0, wherever the
	/// stored score is lower than the carried one, the two entries swap and the displaced one is
	/// carried down. Example: 900, 500, 300, 0… with a new 600 becomes 900, 600, 500, 300… and the
	/// old tenth entry drops off. Because the comparison is strict, a tie places the new score
	/// below the equal one.
	/// </summary>
	public void AddScore(string name, int score) { 
		int aux = score;
		string auxName = name; 
		int aux2;
		string auxName2; 
		for (int x=0; x<10; x++) { 
			if(PlayerPrefs.HasKey ( x + "HScore")) { 
				if (PlayerPrefs.GetInt ( x + "HScore") < aux) { 
					aux2 = PlayerPrefs.GetInt(x + "HScore"); 
					auxName2 = PlayerPrefs.GetString(x + "HScoreName"); 
					PlayerPrefs.SetInt(x + "HScore", aux); 
					PlayerPrefs.SetString(x + "HScoreName", auxName); 
					aux = aux2; 
					auxName = auxName2; 
				} 
			} else { 
				// A missing slot is written as 0 with an empty name, and the carried entry becomes
				// that blank.
				aux = 0; 
				auxName = ""; 
				PlayerPrefs.SetInt(x + "HScore", aux); 
				PlayerPrefs.SetString(x + "HScoreName", auxName); 
			} 
		} 
		// Refreshes the cache the table draws from, then switches the game-over screen to the
		// table.
		UpdateHighScores(); typeName = false;
	} 

	public void ShowHighScores() { 
		GameObject.Find("text_highscore").transform.GetComponent<GUIText>().text = "High Scores";
		GameObject.Find("text_highscore").transform.GetComponent<GUIText>().enabled = true;
		GUI.BeginGroup(new Rect(Screen.width/2-120, Screen.height/6*3, 243, 354));
		GUI.Box(new Rect(0,0,243,354), new GUIContent());
		GUI.Label(new Rect(5, 5, 230, 25), "01 - " + name0 + ": " + score0, GUI.skin.customStyles[6]); //This label is the first in the high scores.
		GUI.Label(new Rect(5, 35, 230, 25), "02- " + name1 + ": " + score1, GUI.skin.customStyles[6]); //This label is the second in the high scores
		GUI.Label(new Rect(5, 65, 230, 25), "03 - " + name2 + ": " + score2, GUI.skin.customStyles[6]); //third
		GUI.Label(new Rect(5, 95, 230, 25), "04 - " + name3 + ": " + score3, GUI.skin.customStyles[6]); //fourth
		GUI.Label(new Rect(5, 125, 230, 25), "05 - " + name4 + ": " + score4, GUI.skin.customStyles[6]); //fifth
		GUI.Label(new Rect(5, 155, 230, 25), "06 - " + name5 + ": " + score5, GUI.skin.customStyles[6]); //sixth
		GUI.Label(new Rect(5, 185, 230, 25), "07 - " + name6 + ": " + score6, GUI.skin.customStyles[6]); //seventh
		GUI.Label(new Rect(5, 215, 230, 25), "08 - " + name7 + ": " + score7, GUI.skin.customStyles[6]); //eighth
		GUI.Label(new Rect(5, 245, 230, 25), "09 - " + name8 + ": " + score8, GUI.skin.customStyles[6]); //ninth
		GUI.Label(new Rect(5, 275, 230, 25), "10 - " + name9 + ": " + score9, GUI.skin.customStyles[6]); //tenth
		if (GUI.Button(new Rect(5, 305, 230, 39),"OK")) {
			gameOver = false;
			Application.LoadLevel(0);
		}
		GUI.EndGroup();
		// GetKey is true while Return is held, unlike the release check in TypeName.
		if (Input.GetKey(KeyCode.Return)) {
			gameOver = false;
			Application.LoadLevel(0);
		}
	} 
	
	/// <summary>
	/// Gives every one of the ten slots a score and name key, so AddScore shifts entries through
	/// existing keys.
	/// </summary>
	public void CheckHighScores() { 
		print("checking High Scores...");
	  for(int f=0; f<10; f++) { 
	   // The score and name keys are checked separately, so a slot missing only one key gets just
	   // that key.
	   if(PlayerPrefs.HasKey(f + "HScore") == false) { 
	    print("NULL - " + f + "HScore"); 
	    PlayerPrefs.SetInt(f + "HScore", 0);    
	   } if(PlayerPrefs.HasKey(f + "HScoreName") == false) {
	    print("NULL - " + f + "HScoreName");   
	    PlayerPrefs.SetString(f + "HScoreName", "");   
	   } 
	  } 
	 }
}
