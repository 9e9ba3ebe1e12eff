using System;
using UnityEngine;

/// <summary>
/// Sits on "EnemyTriggerOff". aiTriggerOff turns true once "ColisionDetectObj" enters it, so that the
/// turrets (ai_07) stop once the player has passed.
/// </summary>
[Serializable]
public class EnemyTriggerOffScript : MonoBehaviour
{

	public bool aiTriggerOff = false;

	public virtual void OnTriggerEnter( UnityEngine.Collider collision )
	{
		GameObject PlayerShip = GameObject.Find( "ColisionDetectObj" );
		if( collision.gameObject == PlayerShip )
		{
			aiTriggerOff = true;
		}
	}
}
