/// <summary>
/// Rotates this object about the up axis at tableSpeed degrees per second while an arrow key is
/// held; holding both keys cancels out.
/// </summary>
[System.Serializable]
public class TurnTableScript : UnityEngine.MonoBehaviour
{
	public 	int 	tableSpeed	= 	5;
	public 	virtual 	void 	Update	()	{
		if ( UnityEngine.Input.GetKey( UnityEngine.KeyCode.LeftArrow ) )
			transform.Rotate( UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * tableSpeed );
		
		if ( UnityEngine.Input.GetKey( UnityEngine.KeyCode.RightArrow ) )
			transform.Rotate( UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * tableSpeed * -1 );
		
	}
	public virtual void Main(){}
}
