/// <summary>
/// Drives an enemy ship once its child EnemyTrigger reports aiTrigger: it moves along its own z at
/// a rate tied to the player's propulsionSpeed, steers sideways toward the negated player x, and
/// fires when both positions round up to the same whole number. Player values come from the
/// StarFoxController on the spaceship object through late-bound lookups. EnemyFire and fireStatus
/// together allow only one pending shot at a time.
/// </summary>
[System.Serializable]
public class ai_02 : UnityEngine.MonoBehaviour
{
	public 	UnityEngine.Transform 	ship	= 	default( UnityEngine.Transform );
	public 	UnityEngine.Transform 	rocket2	= 	default( UnityEngine.Transform );
	public 	bool 	fireStatus	= 	true;
	/// <summary>
	/// Tracks the enemy's x by summing its own side steps rather than reading the transform; once
	/// it reaches -31 or 31, side movement stops for good.
	/// </summary>
	public 	float 	shipPosition	= 	default( float );
	public 	virtual 	void 	Start	()	{ }
		
	public 	virtual 	void 	Update	()	{ EnemyAI(); }
	public 	virtual 	System.Collections.IEnumerator 	EnemyFire	()	{
		yield return new UnityEngine.WaitForSeconds( 1 );
		var 	go2	=	 UnityEngine.GameObject.Find( "spaceship" );
		var 	speed2	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( go2.transform.GetComponent( typeof( StarFoxController ) ), "speed" );
		var 	p	=	ship.transform.position;
		p[2] -= 4;
		// Index 2 is z: after the one-second wait the rocket appears 4 units behind the ship's
		// world position.
		UnityEngine.Object.Instantiate( rocket2, p, ship.transform.rotation );
		fireStatus = true;
	}
	public 	virtual 	void 	EnemyAI	()	{
		var 	trigger	=	transform.Find( "EnemyTrigger" );
		var 	triggered	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( trigger.transform.GetComponent( typeof( EnemyTriggerScript ) ), "aiTrigger" );
		if ( System.Object.Equals( triggered, true ) ) {
			var 	go2	=	 UnityEngine.GameObject.Find( "spaceship" );
			var 	propulionSpeed2	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( go2.transform.GetComponent( typeof( StarFoxController ) ), "propulsionSpeed" );
			// Negative factor: with propulsionSpeed 10 and a 0.02 s frame the ship moves -0.06
			// along its own z.
			object 	forwardStep	=	Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_Multiply", ( -0.3f * UnityEngine.Time.deltaTime ), propulionSpeed2 );
			ship.transform.Translate( 0, 0, Boo.Lang.Runtime.RuntimeServices.UnboxSingle( forwardStep ) );
			var 	go3	=	 UnityEngine.GameObject.Find( "spaceship" );
			var 	speed2	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( go3.transform.GetComponent( typeof( StarFoxController ) ), "speed" );
			var 	shipPosition2	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( go3.transform.GetComponent( typeof( StarFoxController ) ), "shipPositionX" );
			shipPosition2 = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_Multiply", shipPosition2, -1 );
			if ( Boo.Lang.Runtime.RuntimeServices.ToBool( Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_GreaterThan", shipPosition2, shipPosition ) ) && !(shipPosition <= -31) && !(shipPosition >= 31) ) {
				// With speed 10 and a 0.02 s frame a side step is 0.14 units.
				object 	sideStep	=	Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_Multiply", ( 0.7f * UnityEngine.Time.deltaTime ), speed2 );
				ship.transform.Translate( Boo.Lang.Runtime.RuntimeServices.UnboxSingle( sideStep ), 0, 0 );
				shipPosition = Boo.Lang.Runtime.RuntimeServices.UnboxSingle( Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_Addition", shipPosition, sideStep ) );
			}
			
			if ( Boo.Lang.Runtime.RuntimeServices.ToBool( Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_LessThan", shipPosition2, shipPosition ) ) && !(shipPosition <= -31) && !(shipPosition >= 31) ) {
				object 	sideStep	=	Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_Multiply", ( -0.7f * UnityEngine.Time.deltaTime ), speed2 );
				ship.transform.Translate( Boo.Lang.Runtime.RuntimeServices.UnboxSingle( sideStep ), 0, 0 );
				shipPosition = Boo.Lang.Runtime.RuntimeServices.UnboxSingle( Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator( "op_Addition", shipPosition, sideStep ) );
			}
			
			// Ceil turns a match into the same whole-number bucket, e.g. 2.1 and 2.9 both give 3.
			var 	playerShip	=	 UnityEngine.Mathf.Ceil( Boo.Lang.Runtime.RuntimeServices.UnboxSingle( shipPosition2 ) );
			var 	enemyShip	=	 UnityEngine.Mathf.Ceil( shipPosition );
			if ( playerShip == enemyShip ) {
				if ( fireStatus ) StartCoroutine_Auto(	EnemyFire() );
					// Cleared on every matching frame; only the end of EnemyFire sets it back, so
					// shots are at least one second apart.
					fireStatus = false;
			}
			
		}
		
	}
	public 	virtual 	void 	Main	()	{ }
}
