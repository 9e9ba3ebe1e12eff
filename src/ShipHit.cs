/// <summary>
/// Kills the player when this object collides with one tagged Rockets, by finding the GameSystem
/// object and calling KillPlayer on its ScoreSystem through a late-bound invoke.
/// </summary>
[System.Serializable]
public class ShipHit : UnityEngine.MonoBehaviour
{
	public 	virtual 	void 	Update	()	{ }
		
	public 	virtual 	void 	OnCollisionEnter	(	UnityEngine.Collision 	collision	)	{
		if ( System.Object.Equals( UnityScript.Lang.UnityRuntimeServices.GetProperty( collision.gameObject, "tag" ), "Rockets" ) ) {
			UnityEngine.GameObject 	gameSystem 	= 	 UnityEngine.GameObject.Find( "GameSystem" );
			UnityScript.Lang.UnityRuntimeServices.Invoke( gameSystem.transform.GetComponent( typeof( ScoreSystem ) ), "KillPlayer", new System.Object[] {}, typeof( UnityEngine.MonoBehaviour ) );
			print( "Ship Hit" );
		}
	}
	public virtual void Main(){}
}
