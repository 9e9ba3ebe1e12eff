/// <summary>
/// Once its child EnemyTrigger reports aiTrigger, moves the enemy forward along its own z, steers
/// it sideways toward the player's x and fires rocket2 when both x values, negated and rounded up,
/// match. World x is clamped to the ScoreSystem bounds each frame, and fireStatus lets only one
/// delayed shot wait at a time.
/// </summary>
[System.Serializable]
public class ai_03 : UnityEngine.MonoBehaviour
{
	public 	UnityEngine.Transform 	ship	= 	default( UnityEngine.Transform );
	public 	UnityEngine.Transform 	rocket2	= 	default( UnityEngine.Transform );
	public 	bool 	fireStatus	= 	true;
	public 	int 	propulsionSpeed	= 	10;
	public 	int 	xSpeed	= 	18;
	public 	float 	weaponDelay	= 	1.3f;
	public 	virtual 	void 	Start	()	{ }
		
	public 	virtual 	void 	Update	()	{
		var 	trigger	=	transform.Find( "EnemyTrigger" );
		var 	triggered	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( trigger.transform.GetComponent( typeof( EnemyTriggerScript ) ), "aiTrigger" );
		if ( System.Object.Equals( triggered, true ) ) {
			var 	zStep	=	 UnityEngine.Time.deltaTime * propulsionSpeed;
			ship.transform.Translate( 0, 0, zStep );
			var 	playerShip	=	 UnityEngine.GameObject.Find( "spaceship" );
			var 	playerShipPosition	=	 playerShip.transform.position.x;
			playerShipPosition *= -1;
			// Both values are negated then rounded up, so player x -2.3 and enemy x -2.9 both give
			// 3: that counts as aligned, queues a shot and stops side movement for the frame.
			playerShipPosition = UnityEngine.Mathf.Ceil( playerShipPosition );
			var 	enemyShipPosition	=	ship.transform.position.x * -1;
			enemyShipPosition = UnityEngine.Mathf.Ceil( enemyShipPosition );
			if ( playerShipPosition == enemyShipPosition ) {
				if ( fireStatus ) StartCoroutine_Auto(	EnemyFire() );
					fireStatus = false;
			}
			
			if ( !(playerShipPosition <= enemyShipPosition) ) {
				var 	stepRight	=	 UnityEngine.Time.deltaTime * xSpeed;
				ship.transform.Translate( stepRight, 0, 0 );
			}
			
			if ( !(playerShipPosition >= enemyShipPosition) ) {
				var 	stepLeft	=	( UnityEngine.Time.deltaTime * xSpeed ) * -1;
				ship.transform.Translate( stepLeft, 0, 0 );
			}
			
			// Clamping uses world x, after the side step was made in the ship's own space.
			var 	clampedPosition	=	ship.transform.position;
			clampedPosition.x = UnityEngine.Mathf.Clamp( ship.transform.position.x, ScoreSystem.minShipPosX, ScoreSystem.maxShipPosX );
			ship.transform.position = clampedPosition;
		}
		
	}
	public virtual System.Collections.IEnumerator 	EnemyFire	()	{
		yield return new UnityEngine.WaitForSeconds( weaponDelay );
		var 	p	=	ship.transform.position;
		p[2] -= 4;
		UnityEngine.Object.Instantiate( rocket2, p, ship.transform.rotation );
		fireStatus = true;
	}
	public 	virtual 	void 	Main	()	{ }
}
