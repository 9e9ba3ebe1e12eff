/*
 * Sets three particle emitters' maxEmission from the airplane's speed every physics step.
 * InnerCore and OuterCore get the speed squared, and smoke gets twice the speed. At speed 0 the
 * emitters keep their last values.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class jetFireScript : UnityEngine.MonoBehaviour
{
    public static object velocidade;

    public virtual void FixedUpdate()
    {
        // The airplane's speed, which "up" and "down" change.
        velocidade = AirplaneController.velocidade;
        // These objects are looked up by name every step. If one is missing, its emitter line
        // fails once the speed is nonzero.
        GameObject innerCore = GameObject.Find("InnerCore");
        GameObject outerCore = GameObject.Find("OuterCore");
        GameObject smoke = GameObject.Find("smoke");

        // The speed is untyped, so comparison and multiplication go through runtime operators. For
        // example, a speed of 3 gives the cores 9 and the smoke 6.
        if (RuntimeServices.EqualityOperator(velocidade, 0))
            return;

        RuntimeServices.SetProperty(innerCore.transform.GetComponent(typeof(ParticleEmitter)), "maxEmission",
            RuntimeServices.InvokeBinaryOperator("op_Multiply", velocidade, velocidade));
        RuntimeServices.SetProperty(outerCore.transform.GetComponent(typeof(ParticleEmitter)), "maxEmission",
            RuntimeServices.InvokeBinaryOperator("op_Multiply", velocidade, velocidade));
        RuntimeServices.SetProperty(smoke.transform.GetComponent(typeof(ParticleEmitter)), "maxEmission",
            RuntimeServices.InvokeBinaryOperator("op_Multiply", velocidade, 2));
    }

    public virtual void Main()
    {
    }
}
