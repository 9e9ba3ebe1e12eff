/*
 * Checks four small scene scripts on bare objects: Logic's skybox cycling and cursor lock, a
 * planet spin, a turntable turned by held keys, and a four-camera switcher. Each test adds the
 * component, sets its fields and steps 0.02 s frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 4: the sky viewer, planet spin, turntable and camera switcher.</summary>
public class ViewerTests : World
{
    [Fact]
    public void SkyViewerShowsStepsWrapsAndFreesTheCursor()
    {
        var logic = Go("Logic").AddComponent<Logic>();
        logic.skies = new[] { new Material { name = "Day" }, new Material { name = "Night" } };
        logic.skyNameGuiText = Go("Name").AddComponent<GUIText>();
        Run(1);
        Assert.Equal("Day", RenderSettings.skybox.name);
        Assert.Equal("Day", logic.skyNameGuiText.text);
        Assert.True(Screen.lockCursor);
        Assert.False(Screen.showCursor);
        // Fire1 moves from Day to Night, and Jump then shows Day again. Escape unlocks the cursor
        // and shows it.
        Run(1, "Fire1");
        Assert.Equal("Night", logic.skyNameGuiText.text);
        Run(1, "Jump");
        Assert.Equal("Day", RenderSettings.skybox.name);
        Run(1, "escape");
        Assert.False(Screen.lockCursor);
        Assert.True(Screen.showCursor);
    }

    [Fact]
    public void PlanetTurnsItsRatesInDegreesPerSecond()
    {
        var spin = Go("planet").AddComponent<planetOrbitScript>();
        // 90 degrees a second for 50 frames (1 s) turns forward from +z to +x.
        spin.rotationY = 90;
        Run(50);
        Near(1, spin.transform.forward.x);
    }

    [Fact]
    public void TurntableTurnsLeftThePositiveWayAndRightBack()
    {
        var table = Go("table").AddComponent<TurnTableScript>();
        table.tableSpeed = 90;
        // One second holding left turns the table to +x, and one second holding right brings it
        // back to +z.
        Run(50, "left");
        Near(1, table.transform.forward.x);
        Run(50, "right");
        Near(1, table.transform.forward.z);
    }

    [Fact]
    public void CameraSwitcherStepsOneViewAPress()
    {
        var switcher = Go("cameras").AddComponent<MultipleCameraSwitcher>();
        var cameras = new[]
        {
            switcher.camera1 = Go("1").AddComponent<Camera>(), switcher.camera2 = Go("2").AddComponent<Camera>(),
            switcher.camera3 = Go("3").AddComponent<Camera>(), switcher.camera4 = Go("4").AddComponent<Camera>(),
        };
        string[] labels = { "Camera Principal", "Camera Cabine", "Camera Frontal", "Camera lateral", "Camera Principal" };
        Run(1);
        for (int view = 0; view < 5; view++)
        {
            // view % 4 makes the fifth press return to camera 1 and its label "Camera Principal".
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == view % 4), cameras.Select(c => c.enabled));
            Assert.Contains(labels[view], Texts);
            // The frame with nothing held releases "c", so each two-frame hold counts as one
            // press.
            Run(2, "c");
            Run(1);
        }
    }
}
