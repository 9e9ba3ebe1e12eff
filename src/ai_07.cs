/// <summary>
/// Aims and fires a turret while its own EnemyTrigger is on and the scene-wide EnemyTriggerOff is
/// not. Update reads both flags into fields, and LateUpdate, which Unity runs after every Update of
/// the frame, uses them to turn toward the spaceship object. EnemyFire spawns the weapon at
/// canonGizmo with the turret's rotation, then waits weaponDelay seconds before allowing another
/// shot.
/// </summary>
[System.Serializable]
public class ai_07 : UnityEngine.MonoBehaviour
{
	public 	UnityEngine.Transform 	turret	= 	default( UnityEngine.Transform );
	public 	UnityEngine.Transform 	weapon	= 	default( UnityEngine.Transform );
	public 	bool 	fireStatus	= 	true;
	public 	float 	weaponDelay	= 	1;
	public 	UnityEngine.Transform 	target	= 	default( UnityEngine.Transform );
	public 	UnityEngine.GameObject 	canonGizmo	= 	default( UnityEngine.GameObject );
	private 	bool 	aiTrigger	= 	default( bool );
	private 	bool 	aiTriggerOff	= 	default( bool );
	public 	int 	damping	= 	6;
	public 	virtual 	void 	Start	()	{ }
		
	public 	virtual 	void 	Update	()	{
		var 	trigger	=	transform.Find( "EnemyTrigger" );
		aiTrigger = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean( UnityScript.Lang.UnityRuntimeServices.GetProperty( trigger.transform.GetComponent( typeof( EnemyTriggerScript ) ), "aiTrigger" ) );
		aiTriggerOff = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean( UnityScript.Lang.UnityRuntimeServices.GetProperty( UnityEngine.GameObject.Find( "EnemyTriggerOff" ).transform.GetComponent( typeof( EnemyTriggerOffScript ) ), "aiTriggerOff" ) );
		if ( aiTrigger && !aiTriggerOff ) {
			if ( fireStatus ) StartCoroutine_Auto(	EnemyFire() );
				fireStatus = false;
		}
		
	}
	public 	virtual 	void 	LateUpdate	()	{
		if ( aiTrigger && !aiTriggerOff ) {
			target = UnityEngine.GameObject.Find( "spaceship" ).transform;
			if ( target ) {
				var 	lookRotation	=	 UnityEngine.Quaternion.LookRotation( target.position - transform.position );
				// Slerp with t = deltaTime * damping eases toward the target: at 0.016 s and
				// damping 6, each frame covers about 10% of the remaining angle.
				transform.rotation = UnityEngine.Quaternion.Slerp( transform.rotation, lookRotation, UnityEngine.Time.deltaTime * damping );
			}
			
		}
		
	}
	public virtual System.Collections.IEnumerator 	EnemyFire	()	{
		UnityEngine.Object.Instantiate( weapon, canonGizmo.transform.position, turret.transform.rotation );
		yield return new UnityEngine.WaitForSeconds( weaponDelay );
		fireStatus = true;
	}
	public 	virtual 	void 	Main	()	{ }
}
