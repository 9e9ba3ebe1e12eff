/// <summary>
/// Runs the shop screen between levels: each frame it spins the display ship, shows the credit
/// total and leaves for ScoreSystem.nextLevel once credits are gone. OnGUI draws a column of
/// purchase buttons; each one checks that credits cover the price, subtracts it and changes a
/// static ScoreSystem value, so purchases reach the next level through that shared state. The four
/// Transform fields are weapon prefabs, and a weapon button assigns one of them as the player's
/// single weapon, replacing any earlier one.
/// </summary>
[System.Serializable]
public class ShopScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform dualLazer = default( UnityEngine.Transform );
	public UnityEngine.Transform tripleLazer = default( UnityEngine.Transform );
	public UnityEngine.Transform rockets = default( UnityEngine.Transform );
	public UnityEngine.Transform beamCanon = default( UnityEngine.Transform );
	public UnityEngine.GUISkin mySkin = default( UnityEngine.GUISkin );
	public 	virtual 	void 	Update	()	{
		UnityEngine.GameObject 	dummyShip 	= 	 UnityEngine.GameObject.Find( "Dummyspaceship" );
		dummyShip.transform.Rotate( UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * 15 );
		Boo.Lang.Runtime.RuntimeServices.SetProperty( UnityEngine.GameObject.Find( "Credits" ).transform.GetComponent( typeof( UnityEngine.GUIText ) ), "text", ( "Credits = " + ScoreSystem.PlayerCredits ) );
		// Zero counts as out of credits too, so spending the last credit leaves the shop on the
		// next frame.
		if ( ScoreSystem.PlayerCredits <= 0 )
			UnityEngine.Application.LoadLevel( ScoreSystem.nextLevel );
	}
	public 	virtual 	void 	OnGUI	()	{
		UnityEngine.GUI.skin = mySkin;
		// Buttons share x = Screen.width / 5 - 55 (integer division) and stack upward from a base
		// of Screen.height / 6 * 4.5, three quarters of the height, 30 pixels apart; with height
		// 600 the base is 450 and this first button sits at 240.
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 210 ), 150, 20 ), "Extra Ammo ($100)" ) )
			if ( ScoreSystem.PlayerCredits >= 100 ) {
				ScoreSystem.PlayerCredits -= 100;
				ScoreSystem.RocketCount += 10;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 180 ), 150, 20 ), "Speed Upgrade ($500)" ) )
			if ( ScoreSystem.PlayerCredits >= 500 ) {
				ScoreSystem.PlayerCredits -= 500;
				ScoreSystem.PlayerSpeed += 10;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 150 ), 150, 20 ), "Armor Upgrade ($1500)" ) )
			if ( ScoreSystem.PlayerCredits >= 1500 ) {
				ScoreSystem.PlayerCredits -= 1500;
				// Raises the maximum and refills current HP to it in one step.
				ScoreSystem.PlayerHPtotal += 1;
				ScoreSystem.PlayerHP = ScoreSystem.PlayerHPtotal;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 120 ), 150, 20 ), "Dual Lazer ($2000)" ) )
			if ( ScoreSystem.PlayerCredits >= 2000 ) {
				ScoreSystem.PlayerCredits -= 2000;
				ScoreSystem.PlayerWeapon = dualLazer;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 90 ), 150, 20 ), "Triple Lazer ($5000)" ) )
			if ( ScoreSystem.PlayerCredits >= 5000 ) {
				ScoreSystem.PlayerCredits -= 5000;
				ScoreSystem.PlayerWeapon = tripleLazer;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 60 ), 150, 20 ), "Rockets ($8000)" ) )
			if ( ScoreSystem.PlayerCredits >= 8000 ) {
				ScoreSystem.PlayerCredits -= 8000;
				ScoreSystem.PlayerWeapon = rockets;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) - 30 ), 150, 20 ), "Beam Canon ($15000)" ) )
			if ( ScoreSystem.PlayerCredits >= 15000 ) {
				ScoreSystem.PlayerCredits -= 15000;
				ScoreSystem.PlayerWeapon = beamCanon;
			}
		
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( UnityEngine.Screen.height / 6 ) * 4.5f ), 150, 20 ), "Extra Life ($3000)" ) )
			if ( ScoreSystem.PlayerCredits >= 3000 ) {
				ScoreSystem.PlayerCredits -= 3000;
				ScoreSystem.PlayerLifes += 1;
			}
		
		// Done leaves without buying; Update makes the same level change when credits run out.
		if ( UnityEngine.GUI.Button( new UnityEngine.Rect( ( UnityEngine.Screen.width / 5 ) - 55, ( ( ( UnityEngine.Screen.height / 6 ) * 4.5f ) + 40 ), 150, 20 ), "Done" ) )
			UnityEngine.Application.LoadLevel( ScoreSystem.nextLevel );
	}
	public virtual void Main(){}
}
