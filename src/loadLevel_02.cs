/*
 * When the collider of the object named ColisionDetectObj enters this trigger, calls EndLevel by
 * name on the ScoreSystem component of the GameSystem object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class loadLevel_02 : MonoBehaviour
{

	public virtual void OnTriggerEnter( UnityEngine.Collider collider )
	{
		GameObject colisionDetectObj = GameObject.Find( "ColisionDetectObj" );
		if( RuntimeServices.EqualityOperator( collider, colisionDetectObj.GetComponent( typeof ( MeshCollider ) ) ) )
		{
			GameObject gameSystem = GameObject.Find( "GameSystem" );
			UnityRuntimeServices.Invoke( gameSystem.transform.GetComponent( typeof ( ScoreSystem ) ), "EndLevel", new object[0], typeof ( MonoBehaviour ) );
		}
	}
}
