/*
 * Drives a launched rocket. It turns the rocket 65 degrees about Y at start, pushes it with a
 * constant local force every physics step, and replaces it with an explosion on its first
 * collision.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RocketScript : UnityEngine.MonoBehaviour
{
    public Transform explosion1;

    public virtual void Start()
    {
        this.transform.Rotate(0f, 65f, 0f);
    }

    public virtual void FixedUpdate()
    {
        this.rigidbody.AddRelativeForce(-100f, 0f, 50f);
    }

    public virtual void OnCollisionEnter()
    {
        UnityEngine.Object.Instantiate(this.explosion1, this.transform.position, this.transform.rotation);
        // Removes this rocket itself.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
