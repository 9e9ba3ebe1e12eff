/*
 * Empty component whose Main method does nothing when called.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class GameInspectorExampleJS : UnityEngine.MonoBehaviour
{

    public virtual void Main()
    {
    }
}
