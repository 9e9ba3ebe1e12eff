/// <summary>
/// Moves the player ship from four input buttons, fires the current ScoreSystem weapon when energy
/// allows, keeps the ship inside the ScoreSystem bounds and scrolls playerObject forward at a
/// constant speed. Awake refills energy and HP from their stored totals before play starts, and
/// every move is scaled by deltaTime, so speeds are per second.
/// </summary>
[System.Serializable]
public class SpaceShooterController : UnityEngine.MonoBehaviour
{
	public 	UnityEngine.Transform 	spaceship	= 	default( UnityEngine.Transform );
	private 	int 	moveSpeed;
	private 	float 	camSpeed;
	public 	int 	propultionSpeed;
	public 	virtual 	void 	Awake	()	{
		ScoreSystem.shipEnergy = ScoreSystem.shipEnergyTotal;
		ScoreSystem.PlayerHP = ScoreSystem.PlayerHPtotal;
		propultionSpeed = ScoreSystem.propultionSpeed;
		camSpeed = propultionSpeed;
	}
	public 	virtual 	void 	Update	()	{
		var 	pressed	=	UnityEngine.Input.GetButton( "Left" );
		// Each step is PlayerSpeed units per second; at PlayerSpeed 20 and a 0.02 s frame that is
		// 0.4 units.
		var 	xStep	=	-1 * UnityEngine.Time.deltaTime * ScoreSystem.PlayerSpeed;
		if ( pressed ) {
			spaceship.transform.Translate( xStep, 0, 0 );
		}
		
		pressed = UnityEngine.Input.GetButton( "Right" );
		xStep = 1 * UnityEngine.Time.deltaTime * ScoreSystem.PlayerSpeed;
		if ( pressed ) {
			spaceship.transform.Translate( xStep, 0, 0 );
		}
		
		pressed = UnityEngine.Input.GetButton( "Forward" );
		var 	zStep	=	1 * UnityEngine.Time.deltaTime * ScoreSystem.PlayerSpeed;
		if ( pressed ) {
			spaceship.transform.Translate( 0, 0, zStep );
		}
		
		pressed = UnityEngine.Input.GetButton( "Backward" );
		zStep = -1 * UnityEngine.Time.deltaTime * ScoreSystem.PlayerSpeed;
		if ( pressed ) {
			spaceship.transform.Translate( 0, 0, zStep );
		}
		
		if ( UnityEngine.Input.GetButtonDown( "Fire" ) )
			if ( !(ScoreSystem.shipEnergy < ScoreSystem.weaponEnergy) ) {
				ScoreSystem.shipEnergy -= ScoreSystem.weaponEnergy;
				FireRocket();
			}
		
		var 	clampedPosition	=	spaceship.localPosition;
		// Clamping runs after all movement, so the frame never ends with the ship's local position
		// outside the limits.
		clampedPosition.z = UnityEngine.Mathf.Clamp( spaceship.localPosition.z, ScoreSystem.minShipPosZ, ScoreSystem.maxShipPosZ );
		spaceship.localPosition = clampedPosition;
		clampedPosition = spaceship.localPosition;
		clampedPosition.x = UnityEngine.Mathf.Clamp( spaceship.localPosition.x, ScoreSystem.minShipPosX, ScoreSystem.maxShipPosX );
		spaceship.localPosition = clampedPosition;
		zStep = UnityEngine.Time.deltaTime * propultionSpeed;
		var 	playerObject	=	 UnityEngine.GameObject.Find( "playerObject" );
		playerObject.transform.Translate( 0, 0, zStep );
		camSpeed = propultionSpeed;
	}
	public 	virtual 	void 	FireRocket	()	{
		var 	firePosition	=	spaceship.transform.position;
		// Index 2 is z: the shot spawns 8 world units ahead of the ship.
		firePosition[2] += 8;
		UnityEngine.Object.Instantiate( ScoreSystem.PlayerWeapon, firePosition, spaceship.transform.rotation );
	}
	public virtual void Main(){}
}
