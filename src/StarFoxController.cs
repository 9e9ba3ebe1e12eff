/*
 * Moves the ship sideways and up or down from the input axes within bounds, pushes it forward
 * every frame at propulsionSpeed, and fires rockets while GameSystem has any. GameSystem sets
 * propulsionSpeed to stop the ship when it dies and to restart the respawned one.
 */
using System;
using UnityEngine;

[Serializable]
public class StarFoxController : MonoBehaviour
{
public StarFoxController()
	{
		speed = 10;
		propulsionSpeed = 10;
		xMin = -11;
		yMin = -7;
		xMax = 11;
		yMax = 7;
	}

	public int speed;

	public int propulsionSpeed;

	public UnityEngine.Transform spaceship;

	public float shipPositionX;

	public float shipPositionY;

	public UnityEngine.Transform rocket;

	public int xMin;

	public int yMin;

	public int xMax;

	public int yMax;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad( spaceship );
	}

	public virtual void Update()
	{
		float forwardSpeed = Input.GetAxis( "Vertical" ) * speed;
		float sideSpeed = Input.GetAxis( "Horizontal" ) * speed;
		print( Input.GetAxis( "Horizontal" ) + " / " + Input.GetAxis( "Horizontal" ) );
		sideSpeed *= Time.deltaTime;
		// A step is taken only while the last recorded x is in range, and it is undone if the
		// rounded-up new x reaches a bound. For example, with xMax 11, moving from 10.2 to 10.9
		// rounds up to 11, so the ship steps back to 10.2.
		if( !( shipPositionX < xMin ) && !( shipPositionX > xMax ) )
		{
			spaceship.transform.Translate( sideSpeed, 0, 0 );
			shipPositionX = spaceship.transform.position.x;
			shipPositionX = Mathf.Ceil( shipPositionX );
			if( shipPositionX <= xMin || !( shipPositionX < xMax ) )
			{
				sideSpeed *= -1;
				spaceship.transform.Translate( sideSpeed, 0, 0 );
				shipPositionX = spaceship.transform.position.x;
				shipPositionX = Mathf.Ceil( shipPositionX );
			}
		}
		// The outer vertical check uses fixed limits of -10 and 10, while the undo check uses yMin
		// and yMax.
		if( !( shipPositionY < -10 ) && !( shipPositionY > 10 ) )
		{
			forwardSpeed *= Time.deltaTime;
			spaceship.transform.Translate( 0, forwardSpeed, 0 );
			shipPositionY = spaceship.transform.position.y;
			shipPositionY = Mathf.Ceil( shipPositionY );
			if( shipPositionY <= yMin || !( shipPositionY < yMax ) )
			{
				forwardSpeed *= -1;
				spaceship.transform.Translate( 0, forwardSpeed, 0 );
				shipPositionY = spaceship.transform.position.y;
				shipPositionY = Mathf.Ceil( shipPositionY );
			}
		}
		if( Input.GetButtonDown( "Fire" ) && GameSystem.RocketCount >= 1 )
		{
			GameSystem.RocketCount = checked( GameSystem.RocketCount - 1 );
			FireRocket();
		}
		float acceleration = Time.deltaTime * propulsionSpeed;
		spaceship.transform.Translate( 0, 0, acceleration );
	}

	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		print( "ship colission detected" );
	}

	public virtual void FireRocket()
	{
		UnityEngine.Object.Instantiate( rocket, spaceship.transform.position, spaceship.transform.rotation );
	}
}
