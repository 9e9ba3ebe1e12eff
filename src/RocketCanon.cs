/*
 * Spawns a copy of the rocket body each time the Fire button is pressed while the shot counter
 * lasts, and draws the remaining count.
 */
using System;
using UnityEngine;

[Serializable]
public class RocketCanon : UnityEngine.MonoBehaviour
{
    public Rigidbody rocket;
    public int RocketCount = 9;

    public virtual void FireRocket()
    {
        var rocketSpam = (Rigidbody)(UnityEngine.Object.Instantiate(this.rocket, this.transform.position, this.transform.rotation));
        // Moves the copy one unit along world negative Z, whatever the launcher's rotation.
        rocketSpam.position = rocketSpam.position + UnityEngine.Vector3.forward * -1;
    }

    public virtual void Update()
    {
        // RocketCount starts at 9 and drops by one before each shot, so at 0 presses are ignored.
        if (Input.GetButtonDown("Fire") && RocketCount >= 1) {
            RocketCount = RocketCount - 1;
            FireRocket();
        }
    }

    public virtual void OnGUI()
    {
        GUI.Box(new Rect(10f, 40f, 100f, 25f), "Misseis: " + RocketCount);
    }

    public virtual void Main()
    {
    }
}
