using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    readonly StringWriter output = new StringWriter();

    public MenuTests()
    {
        Console.SetOut(output);
        Program.Start();
    }

    int Ads() => output.ToString().Split('\n').Count(l => l.StartsWith("ad: "));

    [Fact]
    public void MenuStartShowsOnlyTheMenuPanelNormalisesPrefsAndAsksForTheAdAfterThreeSeconds()
    {
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.Null(GameObject.Find("Setting"));
        Assert.Null(GameObject.Find("Escape"));
        Assert.Null(GameObject.Find("LevelS"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Program.Do("wait 2.75");
        Assert.Equal(0, Ads());
        Program.Do("wait 0.25");
        Assert.Equal(1, Ads());
    }
}
