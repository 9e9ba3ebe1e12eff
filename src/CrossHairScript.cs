/*
 * Each frame moves aim1 and aim2 in x and y to match Crosshair1 and Crosshair2, scaled down by
 * 100, and leaves their z unchanged. All four objects are found by name, so renaming any of them
 * breaks the lookup.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CrossHairScript : MonoBehaviour
{
	public virtual void Update()
	{
		object shipSpeed = UnityRuntimeServices.GetProperty( GameObject.Find( "SpaceShip_V2" ).GetComponent( "ShipControllerV2" ), "shipSpeed" );
		GameObject aim1 = GameObject.Find( "aim1" );
		GameObject aim2 = GameObject.Find( "aim2" );
		GameObject Crosshair1 = GameObject.Find( "Crosshair1" );
		GameObject Crosshair2 = GameObject.Find( "Crosshair2" );
		// A crosshair at x 250 puts its aim at x 2.5.
		float pos_x1 = Crosshair1.transform.position.x / 100;
		Vector3 aim1pos = aim1.transform.position;
		aim1pos.x = pos_x1;
		aim1.transform.position = aim1pos;
		float pos_y1 = Crosshair1.transform.position.y / 100;
		Vector3 aim1posY = aim1.transform.position;
		aim1posY.y = pos_y1;
		aim1.transform.position = aim1posY;
		float pos_x2 = Crosshair2.transform.position.x / 100;
		Vector3 aim2pos = aim2.transform.position;
		aim2pos.x = pos_x2;
		aim2.transform.position = aim2pos;
		float pos_y2 = Crosshair2.transform.position.y / 100;
		Vector3 aim2posY = aim2.transform.position;
		aim2posY.y = pos_y2;
		aim2.transform.position = aim2posY;
	}

	public virtual void OnGUI()
	{
	}
}
