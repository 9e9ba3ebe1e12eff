// Test helpers: a fresh engine stand-in and fresh game statics for each test, and short ways to
// build objects and step frames as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    protected World()
    {
        Engine.Reset();
        foreach (var t in new[] { typeof(ScoreSystem), typeof(AirplaneController), typeof(jetFireScript) })
        {
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            t.TypeInitializer?.Invoke(null, null);
        }
    }

    protected static GameObject Go(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>Adds a collider of that radius.</summary>
    protected static T Body<T>(GameObject go, float radius = 0.5f, bool trigger = false) where T : Collider, new()
    {
        var c = go.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>An inactive prefab with the components given.</summary>
    protected static GameObject Prefab(string name, params Type[] parts)
    {
        var go = Engine.Prefab(new GameObject(name));
        foreach (var t in parts) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        return go;
    }

    /// <summary>Steps frames of 0.02 s holding the names given.</summary>
    protected static void Run(int frames, params string[] held)
    {
        Engine.Hold(held);
        for (int i = 0; i < frames; i++) Engine.Step(0.02f);
    }

    protected static IEnumerable<GameObject> Named(string name) => Engine.Live().Where(o => o.name == name);
    protected static string[] Texts => Engine.Drawn.Select(d => d.text).ToArray();
    protected static void Near(float expected, float actual, float within = 0.01f) => Assert.InRange(actual, expected - within, expected + within);
}
