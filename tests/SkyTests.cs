using UnityEngine;
using Xunit;

public class SkyTests : World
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
        Run(1, "Fire1");
        Assert.Equal("Night", logic.skyNameGuiText.text);
        Run(1, "Jump");
        Assert.Equal("Day", RenderSettings.skybox.name);
        Run(1, "escape");
        Assert.False(Screen.lockCursor);
        Assert.True(Screen.showCursor);
    }
}
