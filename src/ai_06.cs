/// <summary>
/// Once its child EnemyTrigger reports aiTrigger, moves the enemy along its own z at
/// propulsionSpeed units per second and fires continuously.
/// </summary>
[System.Serializable]
public class ai_06 : UnityEngine.MonoBehaviour
{
	public 	UnityEngine.Transform 	ship	= 	default( UnityEngine.Transform );
	public 	UnityEngine.Transform 	weapon	= 	default( UnityEngine.Transform );
	public 	bool 	fireStatus	= 	true;
	public 	int 	lazerDistance	= 	12;
	public 	int 	weaponDelay	= 	1;
	public 	int 	propulsionSpeed	= 	16;
	public 	virtual 	void 	Start	()	{ }
		
	public 	virtual 	void 	Update	()	{
		var 	trigger	=	transform.Find( "EnemyTrigger" );
		var 	triggered	=	 UnityScript.Lang.UnityRuntimeServices.GetProperty( trigger.transform.GetComponent( typeof( EnemyTriggerScript ) ), "aiTrigger" );
		if ( System.Object.Equals( triggered, true ) ) {
			var 	zStep	=	 UnityEngine.Time.deltaTime * propulsionSpeed;
			ship.transform.Translate( 0, 0, zStep );
			if ( fireStatus ) StartCoroutine_Auto(	EnemyFire() );
				// Cleared on each triggered frame; only the end of EnemyFire sets it back.
				fireStatus = false;
		}
		
	}
	/// <summary>
	/// Spawns first and waits afterwards, so the first shot comes at once and later shots follow
	/// weaponDelay whole seconds apart, lazerDistance units back along world z.
	/// </summary>
	public 	virtual 	System.Collections.IEnumerator 	EnemyFire	()	{
		var 	pos	=	ship.transform.position;
		pos[2] -= lazerDistance;
		UnityEngine.Object.Instantiate( weapon, pos, ship.transform.rotation );
		yield return new UnityEngine.WaitForSeconds( weaponDelay );
		fireStatus = true;
	}
	public 	virtual 	void 	Main	()	{ }
}
