/*
 * Steers a ship by tilting the object named spaceship toward the stick direction and sliding a
 * separate MovementController object across a bounded plane, while this object's own transform
 * moves forward under the Thrust axis. Each frame it also puts the Main Camera 20 units behind the
 * ship in z, fires a rocket if GameSystemV2 has one left, and places the aim markers from the
 * crosshairs. Every scene object is found by name each time it is used.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShipControllerV2 : MonoBehaviour
{
public ShipControllerV2()
	{
		shipSpeed = 70;
		shipRotate = 10;
		smooth = 2f;
		tiltAngle = 30f;
	}

	public float shipSpeed;

	public int shipRotate;

	public float smooth;

	public float tiltAngle;

	public virtual void Update()
	{
		// Horizontal input drives both yaw and roll. With the default tiltAngle, full right gives
		// yaw 30 and, after the negation below, roll -30.
		float yaw = Mathf.Clamp( Input.GetAxis( "Horizontal" ), -1, 1 ) * tiltAngle;
		float pitch = Mathf.Clamp( Input.GetAxis( "Vertical" ), -1, 1 ) * tiltAngle;
		float roll = Mathf.Clamp( Input.GetAxis( "Horizontal" ), -1, 1 ) * tiltAngle;
		Quaternion target = Quaternion.Euler( pitch, yaw, roll * -1 );
		// Slerp covers deltaTime times smooth of the remaining gap each frame, about 0.033 at 60
		// frames per second with smooth 2, so the tilt eases in instead of snapping.
		GameObject.Find( "spaceship" ).transform.rotation = Quaternion.Slerp( GameObject.Find( "spaceship" ).transform.rotation, target, Time.deltaTime * smooth );
		// The vertical term is negated, so positive vertical input moves the controller down. At
		// shipSpeed 70, a full stick moves it 70 units per second.
		GameObject.Find( "MovementController" ).transform.Translate( ( Mathf.Clamp( Input.GetAxis( "Horizontal" ), -1, 1 ) * Time.deltaTime ) * shipSpeed, ( Mathf.Clamp( Input.GetAxis( "Vertical" ), -1, 1 ) * Time.deltaTime ) * shipSpeed * -1, 0 );
		float xClamped = Mathf.Clamp( GameObject.Find( "spaceship" ).transform.rotation.x, -50, 50 );
		Quaternion spaceShipRotation = GameObject.Find( "spaceship" ).transform.rotation;
		spaceShipRotation.x = xClamped;
		GameObject.Find( "spaceship" ).transform.rotation = spaceShipRotation;
		float yClamped = Mathf.Clamp( GameObject.Find( "spaceship" ).transform.rotation.y, -50, 50 );
		Quaternion spaceShipRotationY = GameObject.Find( "spaceship" ).transform.rotation;
		spaceShipRotationY.y = yClamped;
		GameObject.Find( "spaceship" ).transform.rotation = spaceShipRotationY;
		// After the move, keeps the controller inside x -16 to 16 here and y -8 to 8 below.
		float shipxClamped = Mathf.Clamp( GameObject.Find( "MovementController" ).transform.position.x, -16, 16 );
		Vector3 controllerPos = GameObject.Find( "MovementController" ).transform.position;
		controllerPos.x = shipxClamped;
		GameObject.Find( "MovementController" ).transform.position = controllerPos;
		float shipyClamped = Mathf.Clamp( GameObject.Find( "MovementController" ).transform.position.y, -8, 8 );
		Vector3 controllerPosY = GameObject.Find( "MovementController" ).transform.position;
		controllerPosY.y = shipyClamped;
		GameObject.Find( "MovementController" ).transform.position = controllerPosY;
		transform.Translate( 0, 0, ( Input.GetAxis( "Thrust" ) * Time.deltaTime ) * shipSpeed );
		float movetocameraZ = GameObject.Find( "spaceship" ).transform.position.z - 20;
		Vector3 position = GameObject.Find( "Main Camera" ).transform.position;
		position.z = movetocameraZ;
		GameObject.Find( "Main Camera" ).transform.position = position;
		// The rocket is taken from the shared count before firing; at zero, nothing happens.
		if( Input.GetButtonDown( "Fire" ) && GameSystemV2.RocketCount >= 1 )
		{
			GameSystemV2.RocketCount = checked( GameSystemV2.RocketCount - 1 );
			FireRocket();
		}
		GameObject aim1 = GameObject.Find( "aim1" );
		GameObject aim2 = GameObject.Find( "aim2" );
		GameObject Crosshair1 = GameObject.Find( "Crosshair1" );
		GameObject Crosshair2 = GameObject.Find( "Crosshair2" );
		float pos_x1 = Crosshair1.transform.position.x / 100;
		Vector3 aim1pos = aim2.transform.position;
		aim1pos.x = pos_x1;
		aim2.transform.position = aim1pos;
		float pos_y1 = Crosshair1.transform.position.y / 100;
		Vector3 aim1posY = aim2.transform.position;
		aim1posY.y = pos_y1;
		aim2.transform.position = aim1posY;
		float pos_x2 = Crosshair2.transform.position.x / 100;
		Vector3 aim2pos = aim1.transform.position;
		aim2pos.x = pos_x2;
		aim1.transform.position = aim2pos;
		float pos_y2 = Crosshair2.transform.position.y / 100;
		Vector3 aim2posY = aim1.transform.position;
		aim2posY.y = pos_y2;
		aim1.transform.position = aim2posY;
	}

	public virtual void FireRocket()
	{
		object weapon = UnityRuntimeServices.GetProperty( GameObject.Find( "GameSystem" ).transform.GetComponent( "GameSystemV2" ), "weapon" );
		Vector3 playerShipPos = GameObject.Find( "spaceship" ).transform.position;
		Quaternion playerShipRot = GameObject.Find( "spaceship" ).transform.rotation;
		// The rocket appears 8 units further along world z than the ship, with the ship's
		// rotation. Its prefab is read from GameSystemV2 by property name.
		playerShipPos[ 2 ] = playerShipPos[ 2 ] + 8;
		UnityEngine.Object.Instantiate( (UnityEngine.Object)weapon, playerShipPos, playerShipRot );
	}
}
