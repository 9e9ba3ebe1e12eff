using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class powerupscript : MonoBehaviour
{

	public GameObject powerUp_obj;

	public bool powerUp_Credits = false;

	public bool powerUp_Energy = false;

	public bool powerUp_Life = false;

	public bool powerUp_Points = false;

	public int credits_count = 100;

	public int energy_count = 1;

	public int life_count = 1;

	public int points_count = 5000;

	public AudioClip sound;

	/// <summary>
	/// Spins the pickup at 60 degrees per second about X and 30 about Z, independent of frame rate.
	/// </summary>
	public virtual void Update()
	{
		powerUp_obj.transform.Rotate( Vector3.right * Time.deltaTime * 60 );
		powerUp_obj.transform.Rotate( Vector3.forward * Time.deltaTime * 30 );
	}

	/// <summary>
	/// Runs as a coroutine so the pickup can stay alive until its sound has finished.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter( UnityEngine.Collider collision )
	{
		GameObject PlayerShip = GameObject.Find( "ColisionDetectObj" );
		if( collision.gameObject == PlayerShip )
		{
			powerUp_obj.transform.audio.PlayOneShot( sound );
			if( powerUp_Credits )
			{
				ScoreSystem.PlayerCredits = checked( ScoreSystem.PlayerCredits + credits_count );
			}
			// Energy is only added while current HP is below the total, but one pickup can still
			// push HP past the total when energy_count is above 1.
			if( powerUp_Energy && ScoreSystem.PlayerHPtotal > ScoreSystem.PlayerHP )
			{
				ScoreSystem.PlayerHP = checked( ScoreSystem.PlayerHP + energy_count );
			}
			if( powerUp_Life )
			{
				ScoreSystem.PlayerLifes = checked( ScoreSystem.PlayerLifes + life_count );
			}
			if( powerUp_Points )
			{
				ScoreSystem.PlayerScore = checked( ScoreSystem.PlayerScore + points_count );
			}
			print( "PowerUP!" );
			// The pickup is hidden and its trigger turned off at once, so it cannot be taken again, but
			// it is destroyed only after the clip length, so the sound is not cut off when it goes.
			powerUp_obj.transform.renderer.enabled = false;
			collider.enabled = false;
			yield return new WaitForSeconds( powerUp_obj.transform.audio.clip.length );
			UnityEngine.Object.Destroy( powerUp_obj );
		}
	}
}
