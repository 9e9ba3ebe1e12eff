/*
 * Flies a physics body from the keyboard. Each fixed step reads a shared throttle from the up and
 * down buttons and turns the roll, pitch and yaw keys into relative torque, then pushes the body
 * forward in proportion to the throttle. A counter for each key records how many steps that key
 * was held, so after release an equal number of opposite torques unwinds the turn. A collision
 * spawns the explosion prefab at the body's position and rotation and leaves the body in place.
 */
using System;
using UnityEngine;

[Serializable]
public class AirplaneController : MonoBehaviour
{
public AirplaneController()
	{
		gravidade = 10;
	}

	/// <summary>
	/// The throttle is static, so every instance and the GUI share it; the button checks keep it
	/// between 0 and 5.
	/// </summary>
	public static int velocidade;

	public UnityEngine.Transform explosion;

	public int gravidade;

	public int forca_Zd;

	public int forca_Ze;

	public int forca_Yd;

	public int forca_Ye;

	public int forca_Xd;

	public int forca_Xe;

	public virtual void FixedUpdate()
	{
		if( Input.GetButtonDown( "up" ) && velocidade <= 4 )
		{
			velocidade = checked( velocidade + 1 );
		}
		if( Input.GetButtonDown( "down" ) && velocidade >= 1 )
		{
			velocidade = checked( velocidade - 1 );
		}
		bool key_pressed = Input.GetKey( "d" );
		if( key_pressed )
		{
			// With the default gravidade of 10, a roll step is 5 on local z. Holding d for three
			// steps leaves forca_Xd at 3, and three release steps of +5 bring it back to 0.
			rigidbody.AddRelativeTorque( 0, 0, ( -0.5f ) * gravidade, ForceMode.Acceleration );
			forca_Xd = checked( forca_Xd + 1 );
		}
		else
		{
			if( forca_Xd != 0 )
			{
				rigidbody.AddRelativeTorque( 0, 0, 0.5f * gravidade, ForceMode.Acceleration );
				forca_Xd = checked( forca_Xd - 1 );
			}
		}
		key_pressed = Input.GetKey( "a" );
		if( key_pressed )
		{
			rigidbody.AddRelativeTorque( 0, 0, 0.5f * gravidade, ForceMode.Acceleration );
			forca_Xe = checked( forca_Xe + 1 );
		}
		else
		{
			if( forca_Xe != 0 )
			{
				rigidbody.AddRelativeTorque( 0, 0, ( -0.5f ) * gravidade, ForceMode.Acceleration );
				forca_Xe = checked( forca_Xe - 1 );
			}
		}
		key_pressed = Input.GetKey( "w" );
		if( key_pressed )
		{
			// Held and release steps both use Acceleration, so they cancel exactly.
			rigidbody.AddRelativeTorque( 0.1f * gravidade, 0, 0, ForceMode.Acceleration );
			forca_Zd = checked( forca_Zd + 1 );
		}
		else
		{
			if( forca_Zd != 0 )
			{
				rigidbody.AddRelativeTorque( ( -0.1f ) * gravidade, 0, 0, ForceMode.Acceleration );
				forca_Zd = checked( forca_Zd - 1 );
			}
		}
		key_pressed = Input.GetKey( "s" );
		if( key_pressed )
		{
			rigidbody.AddRelativeTorque( ( -0.1f ) * gravidade, 0, 0, ForceMode.Acceleration );
			forca_Ze = checked( forca_Ze + 1 );
		}
		else
		{
			if( forca_Ze != 0 )
			{
				rigidbody.AddRelativeTorque( 0.1f * gravidade, 0, 0, ForceMode.Acceleration );
				forca_Ze = checked( forca_Ze - 1 );
			}
		}
		key_pressed = Input.GetKey( "left" );
		if( key_pressed )
		{
			rigidbody.AddRelativeTorque( 0, ( -0.1f ) * gravidade, 0, ForceMode.Acceleration );
			forca_Ye = checked( forca_Ye + 1 );
		}
		else
		{
			if( forca_Ye != 0 )
			{
				rigidbody.AddRelativeTorque( 0, 0.1f * gravidade, 0, ForceMode.Acceleration );
				forca_Ye = checked( forca_Ye - 1 );
			}
		}
		key_pressed = Input.GetKey( "right" );
		if( key_pressed )
		{
			rigidbody.AddRelativeTorque( 0, 0.1f * gravidade, 0, ForceMode.Acceleration );
			forca_Yd = checked( forca_Yd + 1 );
		}
		else
		{
			if( forca_Yd != 0 )
			{
				rigidbody.AddRelativeTorque( 0, ( -0.1f ) * gravidade, 0, ForceMode.Acceleration );
				forca_Yd = checked( forca_Yd - 1 );
			}
		}
		// Thrust is four per throttle step, so throttle 3 gives a force of 12 along local z each
		// fixed step.
		rigidbody.AddRelativeForce( 0, 0, checked( velocidade * 4 ) );
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.Box( new Rect( 10, 10, 100, 25 ), "velocidade: " + velocidade );
	}

	public virtual void OnCollisionEnter()
	{
		UnityEngine.Object.Instantiate( explosion, transform.position, transform.rotation );
	}
}
