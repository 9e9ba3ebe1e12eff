using System;
using UnityEngine;

/// <summary>
/// Flies the ship on the map (scene 1). triggerOrbitScript sets triggerOrbit and currentPlanet by
/// name while the ship is inside a planet's orbit; "Fire" there, at the planet of nextLevel, lands.
/// </summary>
[Serializable]
public class AsteroidsController : MonoBehaviour
{

	public float turnSpeed = 90.0f;

	public float moveSpeed = 20.0f;

	public bool triggerOrbit = false;

	public int currentPlanet = 0;

	/// <summary>
	/// "Horizontal" turns the ship about y and "Vertical" moves it forward, both per second.
	/// </summary>
	public virtual void Update()
	{
		transform.Rotate( 0, Input.GetAxis( "Horizontal" ) * turnSpeed * Time.deltaTime, 0 );
		transform.Translate( 0, 0, Input.GetAxis( "Vertical" ) * moveSpeed * Time.deltaTime );
		if( triggerOrbit && currentPlanet == ScoreSystem.nextLevel && Input.GetButtonDown( "Fire" ) )
		{
			ScoreSystem scoreSystem = GameObject.Find( "GameSystem" ).GetComponent<ScoreSystem>();
			scoreSystem.StartCoroutine( scoreSystem.LoadPlanet() );
		}
	}
}
