/*
 * Spins its object each frame by the given degrees per second on each axis.
 */
using System;
using UnityEngine;

[Serializable]
public class planetOrbitScript : MonoBehaviour
{

	public float rotationY = 0.0f;

	public float rotationX = 0.0f;

	public float rotationZ = 0.0f;

	public virtual void Update()
	{
		transform.Rotate( rotationX * Time.deltaTime, rotationY * Time.deltaTime, rotationZ * Time.deltaTime );
	}
}
