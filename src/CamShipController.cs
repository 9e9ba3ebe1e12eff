using System;
using UnityEngine;

[Serializable]
public class CamShipController : MonoBehaviour
{
	public virtual void Awake()
	{
		// Kept across scene loads together with the ship and game system.
		UnityEngine.Object.DontDestroyOnLoad( gameObject );
	}

	/// <summary>
	/// Moves this object forward at the ship's propulsion speed along the ship's own axes, so it
	/// travels with the ship.
	/// </summary>
	public virtual void Update()
	{
		GameObject SpaceShip = GameObject.Find( "spaceship" );
		// While a destroyed ship waits to respawn there is none, and the dolly holds still.
		if( SpaceShip == null )
		{
			return;
		}
		int speed = ( (StarFoxController)SpaceShip.transform.GetComponent( typeof ( StarFoxController ) ) ).propulsionSpeed;
		transform.Translate( ( Vector3.forward * Time.deltaTime ) * speed, SpaceShip.transform );
	}
}
