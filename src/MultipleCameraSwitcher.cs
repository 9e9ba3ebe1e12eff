/*
 * Cycles the view through four cameras, with one enabled at a time, each time the "c" key is
 * pressed, and shows a label naming the active view. Start enables camera1 alone and sets
 * startCamera to 1. Update moves startCamera 1→2→3→4→1 and enables the matching camera. OnGUI
 * reads startCamera to pick the label, so that field is the state shared by the three methods.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MultipleCameraSwitcher : UnityEngine.MonoBehaviour
{
    public UnityEngine.Camera camera1;
    public UnityEngine.Camera camera2;
    public UnityEngine.Camera camera3;
    public UnityEngine.Camera camera4;
    /// <summary>
    /// Any value set in the Inspector is replaced with 1 by Start, so the cycle begins at camera1.
    /// </summary>
    public int startCamera = 1;

    public virtual void Start()
    {
        this.camera1.enabled = true;
        this.camera2.enabled = false;
        this.camera3.enabled = false;
        this.camera4.enabled = false;
        startCamera = 1;
    }

    public virtual void Update()
    {
        // The else-if chain lets one key press advance only one step. With separate ifs, a single
        // press would run 1→2→3→4→1 in one frame, because each test would see the value the
        // previous test had just set.
        if (UnityEngine.Input.GetKeyDown("c") && startCamera == 1) {
            startCamera = 2;
            this.camera1.enabled = false;
            this.camera2.enabled = true;
            this.camera3.enabled = false;
            this.camera4.enabled = false;
        }
        else {
            if (UnityEngine.Input.GetKeyDown("c") && startCamera == 2) {
                startCamera = 3;
                this.camera1.enabled = false;
                this.camera2.enabled = false;
                this.camera3.enabled = true;
                this.camera4.enabled = false;
            }
            else {
                if (UnityEngine.Input.GetKeyDown("c") && startCamera == 3) {
                    startCamera = 4;
                    this.camera1.enabled = false;
                    this.camera2.enabled = false;
                    this.camera3.enabled = false;
                    this.camera4.enabled = true;
                }
                else {
                    // From camera 4 it wraps back to camera1, which closes the cycle.
                    if (UnityEngine.Input.GetKeyDown("c") && startCamera == 4) {
                        startCamera = 1;
                        this.camera1.enabled = true;
                        this.camera2.enabled = false;
                        this.camera3.enabled = false;
                        this.camera4.enabled = false;
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        // This label sits at (10,70), below the missile counter that RocketCanon draws at (10,40).
        // A startCamera outside 1–4 draws no label.
        if (startCamera == 1)
            UnityEngine.GUI.Box(new UnityEngine.Rect(10f, 70f, 100f, 25f), "Camera Principal");
        else
        {
            if (startCamera == 2)
                UnityEngine.GUI.Box(new UnityEngine.Rect(10f, 70f, 100f, 25f), "Camera Cabine");
            else
            {
                if (startCamera == 3)
                    UnityEngine.GUI.Box(new UnityEngine.Rect(10f, 70f, 100f, 25f), "Camera Frontal");
                else {
                    if (startCamera == 4)
                        UnityEngine.GUI.Box(new UnityEngine.Rect(10f, 70f, 100f, 25f), "Camera lateral");
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
