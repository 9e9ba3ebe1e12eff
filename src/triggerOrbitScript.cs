/*
 * Entering the trigger sets triggerOrbit to true and currentPlanet to this trigger's loadlevel, on
 * the spaceship's AsteroidsController, by property name. Leaving sets them back to false and 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class triggerOrbitScript : MonoBehaviour
{

	/// <summary>
	/// Value given to currentPlanet on entry; 0 is also the value that exit writes.
	/// </summary>
	public int loadlevel = 0;

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter()
	{
		object asteroidsController = GameObject.Find( "spaceship" ).transform.GetComponent( "AsteroidsController" );
		RuntimeServices.SetProperty( asteroidsController, "triggerOrbit", true );
		RuntimeServices.SetProperty( asteroidsController, "currentPlanet", loadlevel );
	}

	public virtual void OnTriggerExit()
	{
		object asteroidsController = GameObject.Find( "spaceship" ).transform.GetComponent( "AsteroidsController" );
		RuntimeServices.SetProperty( asteroidsController, "triggerOrbit", false );
		RuntimeServices.SetProperty( asteroidsController, "currentPlanet", 0 );
	}
}
