using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class jetFireScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Shared by every instance. It is boxed, so comparison and arithmetic are resolved at runtime.
    /// </summary>
    public static object velocidade;

    public virtual void FixedUpdate()
    {
        // The airplane's speed, which "up" and "down" change.
        velocidade = AirplaneController.velocidade;
        GameObject bf = GameObject.Find("InnerCore");
        GameObject bf2 = GameObject.Find("OuterCore");
        GameObject bf3 = GameObject.Find("smoke");

        // Zero speed leaves the emitters as they were.
        if (RuntimeServices.EqualityOperator(velocidade, 0))
            return;

        // The cores get speed squared and the smoke gets twice the speed. For example, speed 5
        // gives 25 and 10.
        RuntimeServices.SetProperty(bf.transform.GetComponent(typeof(ParticleEmitter)), "maxEmission",
            RuntimeServices.InvokeBinaryOperator("op_Multiply", velocidade, velocidade));
        RuntimeServices.SetProperty(bf2.transform.GetComponent(typeof(ParticleEmitter)), "maxEmission",
            RuntimeServices.InvokeBinaryOperator("op_Multiply", velocidade, velocidade));
        RuntimeServices.SetProperty(bf3.transform.GetComponent(typeof(ParticleEmitter)), "maxEmission",
            RuntimeServices.InvokeBinaryOperator("op_Multiply", velocidade, 2));
    }

    public virtual void Main()
    {
    }
}
