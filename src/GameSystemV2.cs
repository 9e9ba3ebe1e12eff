/*
 * Holds the score and rocket count for the ShipControllerV2 setup in statics, resets them when its
 * object wakes, and keeps that object across scene loads; weapon is the prefab that
 * ShipControllerV2 fires.
 */
using System;
using UnityEngine;

[Serializable]
public class GameSystemV2 : MonoBehaviour
{
public GameSystemV2()
	{
		ammo = 100;
	}

	public int ammo;

	public UnityEngine.GUISkin mySkin;

	public UnityEngine.Transform gameSystemObj;

	public UnityEngine.Transform weapon;

	public static int PlayerScore;

	public static int RocketCount;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad( gameSystemObj );
		PlayerScore = 0;
		RocketCount = ammo;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.Button( new Rect( 10, 10, 150, 20 ), "Score: " + PlayerScore );
		GUI.Button( new Rect( 10, 40, 150, 20 ), "Misseis: " + RocketCount );
	}
}
