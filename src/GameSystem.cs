/*
 * Keeps the score, rockets and lives for a whole run on an object that survives scene loads, draws
 * them as GUI buttons, and runs levels and deaths through coroutines. Each loaded scene starts
 * ShowLevel to flash the level title. EndLevel shows the completion text, advances the counters
 * and loads the next scene. KillPlayer destroys the ship named spaceship and then either respawns
 * it or shows Game Over and returns to scene 0. The level text, the ship and other scene objects
 * are looked up by name, and their properties are set by name at runtime.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameSystem : MonoBehaviour
{
public GameSystem()
	{
		ammo = 100;
		vidas = 3;
		numberOfLevels = 3;
		levelNumber = 1;
		nextLevel = 1;
	}

	public int ammo;

	public int vidas;

	public int numberOfLevels;

	public UnityEngine.GUISkin mySkin;

	public UnityEngine.Transform gameSystemObj;

	public UnityEngine.Transform shipExplosion;

	public UnityEngine.Transform spaceship;

	/// <summary>
	/// PlayerScore and RocketCount are static, so other scripts, such as StarFoxController spending
	/// rockets, reach them without a reference; Awake resets both.
	/// </summary>
	public static int PlayerScore;

	public static int RocketCount;

	private int levelNumber;

	/// <summary>
	/// Build index of the scene to load next. It cycles from 1 to numberOfLevels and never returns
	/// to 0, which only Game Over loads.
	/// </summary>
	private int nextLevel;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad( gameSystemObj );
		PlayerScore = 0;
		RocketCount = ammo;
	}

	public virtual void OnLevelWasLoaded()
	{
		StartCoroutine_Auto( ShowLevel() );
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.Button( new Rect( 10, 10, 150, 20 ), "Score: " + PlayerScore );
		GUI.Button( new Rect( 10, 40, 150, 20 ), "Misseis: " + RocketCount );
		GUI.Button( new Rect( 10, 70, 150, 20 ), "Vidas: " + vidas );
	}

	public virtual IEnumerator ShowLevel()
	{
		yield return new WaitForSeconds( 0.5f );
		RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "text", "Level " + levelNumber );
		RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", true );
		yield return new WaitForSeconds( 2 );
		RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", false );
	}

	public virtual IEnumerator EndLevel()
	{
		RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "text", "Level " + levelNumber );
		RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", true );
		RuntimeServices.SetProperty( GameObject.Find( "text_level_complete" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", true );
		yield return new WaitForSeconds( 3 );
		RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", false );
		RuntimeServices.SetProperty( GameObject.Find( "text_level_complete" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", false );
		levelNumber = checked( levelNumber + 1 );
		// With three levels, nextLevel goes 1, 2, 3, then wraps to 0, and the increment makes it 1
		// again.
		if( nextLevel == numberOfLevels )
		{
			nextLevel = 0;
		}
		nextLevel = checked( nextLevel + 1 );
		UnityEngine.Application.LoadLevel( nextLevel );
	}

	public virtual IEnumerator KillPlayer()
	{
		GameObject playerShip = GameObject.Find( "spaceship" );
		RuntimeServices.SetProperty( playerShip.transform.GetComponent( typeof ( StarFoxController ) ), "propulsionSpeed", 0 );
		RuntimeServices.SetProperty( playerShip.gameObject.GetComponent( typeof ( Rigidbody ) ), "isKinematic", false );
		Vector3 playerShipPos = playerShip.transform.position;
		Quaternion playerShipRot = playerShip.transform.rotation;
		// The scale is set on the referenced explosion before it is cloned, so the clone appears
		// at double size.
		shipExplosion.transform.localScale = new Vector3( 2, 2, 2 );
		UnityEngine.Object.Instantiate( shipExplosion, playerShipPos, playerShipRot );
		yield return new WaitForSeconds( 0.1f );
		vidas = checked( vidas - 1 );
		UnityEngine.Object.Destroy( playerShip );
		// With the default three lives, the third death reaches the Game Over branch.
		if( vidas >= 1 )
		{
			yield return new WaitForSeconds( 3 );
			UnityEngine.Transform newShip = null;
			Vector3 spawnPoint = playerShipPos;
			// The replacement keeps the dead ship's y, z and rotation but is moved back to x 0.
			spawnPoint[ 0 ] = 0;
			newShip = (UnityEngine.Transform)UnityEngine.Object.Instantiate( spaceship, spawnPoint, playerShipRot );
			// The name must be spaceship, because the lines below, the camera dolly and the other
			// scripts all find the ship by that name.
			newShip.name = "spaceship";
			RuntimeServices.SetProperty( GameObject.Find( "spaceship" ).transform.GetComponent( typeof ( StarFoxController ) ), "enabled", true );
			RuntimeServices.SetProperty( GameObject.Find( "spaceship" ).transform.GetComponent( typeof ( StarFoxController ) ), "propulsionSpeed", 10 );
			RuntimeServices.SetProperty( GameObject.Find( "spaceship" ).transform.GetComponent( typeof ( Rigidbody ) ), "isKinematic", true );
		}
		else
		{
			RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "text", "Game Over" );
			RuntimeServices.SetProperty( GameObject.Find( "text_level" ).transform.GetComponent( typeof ( GUIText ) ), "enabled", true );
			yield return new WaitForSeconds( 4 );
			UnityEngine.Application.LoadLevel( 0 );
			UnityEngine.Object.Destroy( GameObject.Find( "GameSystem" ) );
			UnityEngine.Object.Destroy( GameObject.Find( "Dolly" ) );
		}
	}
}
