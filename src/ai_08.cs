/// <summary>
/// Drives an enemy ship once its child EnemyTrigger reports aiTrigger: MoveShip carries it forward
/// and by the current sideways step, and AttackPlayer casts a ray from weaponGizmo to decide
/// whether to fire or to dodge. A hit on the PlayerShip tag allows firing; a hit on the Enemys
/// layer, or no hit at all, picks a side toward the player and calls Dodge, which raycasts sideways
/// and sets xMove. EnemyFire spawns a shot and waits weaponDelay seconds before fireStatus allows
/// the next.
/// </summary>
[System.Serializable]
public class ai_08 : UnityEngine.MonoBehaviour
{
	public 	UnityEngine.Transform 	ship	= 	default( UnityEngine.Transform );
	public 	UnityEngine.Transform 	weapon	= 	default( UnityEngine.Transform );
	public 	int 	weaponDelay	= 	1;
	public 	int 	propulsionSpeed	= 	16;
	public 	int 	dodgeSpeed	= 	5;
	public 	int 	rayLenght	= 	20;
	public 	UnityEngine.Transform 	weaponGizmo	= 	default( UnityEngine.Transform );
	private 	bool 	fireStatus	= 	true;
	private 	bool 	aiTrigger	= 	default( bool );
	private 	int 	moveDirection	= 	default( int );
	private 	int 	counter	= 	default( int );
	private 	float 	xMove	= 	default( float );
	private 	bool 	dodging	= 	default( bool );
	public 	virtual 	void 	Start	()	{ }
		
	public 	virtual 	void 	Update	()	{
		var 	trigger	=	transform.Find( "EnemyTrigger" );
		aiTrigger = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean( UnityScript.Lang.UnityRuntimeServices.GetProperty( trigger.transform.GetComponent( typeof( EnemyTriggerScript ) ), "aiTrigger" ) );
		if ( aiTrigger )
			{
				MoveShip();
				// AttackPlayer is called first, so its raycast and any dodge happen on every
				// triggered frame even while a shot is pending.
				if ( AttackPlayer() && fireStatus )
					{
						StartCoroutine(	EnemyFire() );
						fireStatus = false;
					}
				
			}
		
	}
	/// <summary>
	/// xMove is the sideways step that Dodge last set, added each frame; forward movement scales
	/// with deltaTime.
	/// </summary>
	public 	virtual 	void 	MoveShip	()	{
		UnityEngine.MonoBehaviour.print( ( "X = " + xMove ) );
		var 	zStep	=	UnityEngine.Time.deltaTime * propulsionSpeed;
		ship.transform.Translate( xMove, 0, zStep );
		var 	clampedPosition	=	ship.transform.position;
		// The move is made in the ship's own space, then world x is clamped to the ScoreSystem
		// limits.
		clampedPosition.x = UnityEngine.Mathf.Clamp( ship.transform.position.x, ScoreSystem.minShipPosX, ScoreSystem.maxShipPosX );
		ship.transform.position = clampedPosition;
	}
	/// <summary>
	/// moveDirection 1 tries right and 0 tries left; a ray within rayLenght that hits something
	/// flips the direction and tries the other side once (counter marks that retry), so with both
	/// sides blocked the sideways step stays as it was.
	/// </summary>
	public 	virtual 	void 	Dodge	()	{
		UnityEngine.MonoBehaviour.print( "dodging" );
		var 	hit	=	 new UnityEngine.RaycastHit();
		if ( moveDirection == 1 )
			if ( UnityEngine.Physics.Raycast( ship.transform.position, ship.transform.right, out hit, rayLenght ) ) {
				UnityEngine.MonoBehaviour.print( ( "raycast right: " + hit.collider.gameObject.name ) );
				moveDirection = 0;
				// Reset to 0 after the nested call returns, so the next Dodge can retry again.
				if ( counter == 0 ) { counter = 1; Dodge(); counter = 0; }
			} else {
				UnityEngine.MonoBehaviour.print( "dodging right" );
				// A frame's step, e.g. 0.016 s times dodgeSpeed 5 gives 0.08.
				xMove = UnityEngine.Time.deltaTime * dodgeSpeed;
				dodging = true;
			}
			
		
		// A separate if, not an else: after the right side flips moveDirection to 0, this left
		// check also runs in the same call.
		if ( moveDirection == 0 )
			if ( UnityEngine.Physics.Raycast( ship.transform.position, ship.transform.right * -1, out hit, rayLenght ) ) {
				UnityEngine.MonoBehaviour.print( ( "raycast left: " + hit.collider.gameObject.name ) );
				moveDirection = 1;
				if ( counter == 0 ) { counter = 1; Dodge(); counter = 0; }
			} else {
				UnityEngine.MonoBehaviour.print( "dodging left" );
				xMove = UnityEngine.Time.deltaTime * dodgeSpeed * -1;
				dodging = true;
			}
			
		
	}
	public 	virtual 	bool 	AttackPlayer	()	{
		var 	hit	=	 new UnityEngine.RaycastHit();
		// The aim ray reaches rayLenght units forward, the same reach as the dodge rays.
		if ( UnityEngine.Physics.Raycast( weaponGizmo.transform.position, weaponGizmo.transform.forward, out hit, rayLenght ) ) {
			UnityEngine.MonoBehaviour.print( ( "raycast: " + hit.collider.gameObject.name ) );
			if ( System.Object.Equals( hit.collider.gameObject.tag, "PlayerShip" ) ) {
				UnityEngine.MonoBehaviour.print( "target locked" );
				return true;
			} else if ( hit.collider.gameObject.layer == UnityEngine.LayerMask.NameToLayer( "Enemys" ) ) {
				UnityEngine.MonoBehaviour.print( "friendly in the way" );
				// Integer Random.Range excludes its maximum, so this gives 0 or 1; the x comparisons
				// below override it whenever the two x values differ.
				moveDirection = UnityEngine.Random.Range( 0, 2 );
				if ( UnityEngine.GameObject.Find( "spaceship" ).transform.position.x > ship.transform.position.x )
					moveDirection = 1;
				
				if ( UnityEngine.GameObject.Find( "spaceship" ).transform.position.x < ship.transform.position.x )
					moveDirection = 0;
				
				Dodge();
				return false;
			}
			
		} else {
			// With no hit and equal x values, moveDirection keeps its previous value.
			if ( UnityEngine.GameObject.Find( "spaceship" ).transform.position.x > ship.transform.position.x )
				moveDirection = 1;
			
			if ( UnityEngine.GameObject.Find( "spaceship" ).transform.position.x < ship.transform.position.x )
				moveDirection = 0;
			
			Dodge();
		}
		
		// A hit on anything else ends here: no shot and no change to xMove, so the last dodge step
		// keeps being applied.
		return false;
	}
	public 	virtual 	System.Collections.IEnumerator 	EnemyFire	()	{
		UnityEngine.MonoBehaviour.print( "firing" );
		// The shot takes weaponGizmo's position and rotation, matching the ray used to aim.
		UnityEngine.Object.Instantiate( weapon, weaponGizmo.transform.position, weaponGizmo.transform.rotation );
		yield return new UnityEngine.WaitForSeconds( weaponDelay );
		fireStatus = true;
	}
	public 	virtual 	void 	Main	()	{ }
}
