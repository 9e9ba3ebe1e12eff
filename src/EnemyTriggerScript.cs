using System;
using UnityEngine;

/// <summary>
/// Sits on an enemy's child "EnemyTrigger". aiTrigger turns true once the player's collider object
/// "ColisionDetectObj" enters the trigger; the enemy's ai script reads it by name.
/// </summary>
[Serializable]
public class EnemyTriggerScript : MonoBehaviour
{

	public bool aiTrigger = false;

	public virtual void OnTriggerEnter( UnityEngine.Collider collision )
	{
		GameObject PlayerShip = GameObject.Find( "ColisionDetectObj" );
		if( collision.gameObject == PlayerShip )
		{
			aiTrigger = true;
		}
	}
}
