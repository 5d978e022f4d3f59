/*
 * Checks the menu scene as the base constructor leaves it, with its first frame already run at
 * game time 0.25. Program.Do turns each button name into a call to the MenuManager method of that
 * name, then runs one frame. A click that loads a scene also gets that scene's first frame. Ads
 * are counted from the captured console lines, so each count covers the whole test so far.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartShowsOnlyTheMenuPanelNormalisesPrefsAndAsksForTheAdThreeSecondsLater()
    {
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Setting") || Shown("Escape") || Shown("LevelS"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        // Start ran in the frame at time 0.25, so an Invoke of three seconds falls due at 3.25.
        // Eleven frames bring the time to 3.0, which is too early. One more frame reaches 3.25,
        // and the ad fires.
        Program.Do("wait 2.75");
        Assert.Equal(0, Ads());
        Program.Do("wait 0.25");
        Assert.Equal(1, Ads());
    }

    [Fact]
    public void PlayShowsLevelSelectAndBackReturnsToTheMenu()
    {
        Program.Do("Play");
        Assert.True(Shown("LevelS"));
        Assert.False(Shown("Menu"));
        Program.Do("Back");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("LevelS"));
    }

    [Fact]
    public void OnlyAStoredOneUnlocksALevel()
    {
        PlayerPrefs.SetInt("L3", 1);
        PlayerPrefs.SetInt("L4", 2);
        // The prefs are set after start, so one frame runs to let the menu show what is stored.
        Program.Do("wait 0.25");
        Assert.True(Shown("L1"));
        Assert.True(Shown("L3"));
        Assert.False(Shown("Lock3"));
        // A stored 2 counts as locked, the same as an unset key, which reads 0.
        Assert.False(Shown("L4"));
        Assert.True(Shown("Lock4"));
        Assert.False(Shown("L2"));
    }

    [Fact]
    public void ALevelButtonSetsLevelNoAndLoadsTheLevelScene()
    {
        Program.Do("LevelSeven");
        Assert.Equal(7, MenuManager.LevelNo);
        Assert.Equal(1, Application.loadedLevel);
        // The one Do call both loads scene 1 and runs its first frame, so the level's objects are
        // already there.
        Assert.True(Shown("Passengers7"));
    }

    [Fact]
    public void EscapeShowsTheQuitPanelMutedNoClosesItYesQuits()
    {
        // "esc" holds the Escape key for a single frame.
        Program.Do("esc");
        Assert.True(Shown("Escape"));
        Assert.False(Shown("Menu"));
        Assert.True(Muted("MenuManager"));
        Program.Do("No");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Escape"));
        Assert.False(Engine.HasQuit);
        Program.Do("Yes");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SettingsPanelTogglesSoundAndMusicAndBackReturns()
    {
        Program.Do("Settings");
        Assert.True(Shown("Setting"));
        Assert.False(Shown("Menu"));
        var menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
        Program.Do("SoundOnOff");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(("关闭声音", Color.red), (menu.SoundsLabel.text, menu.SoundsLabel.color));
        Program.Do("MusicOnOff");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal(("关闭音乐", Color.red), (menu.MusicLabel.text, menu.MusicLabel.color));
        Assert.True(Muted("MenuManager"));
        Program.Do("SoundOnOff");
        Program.Do("MusicOnOff");
        Assert.Equal(("打开声音", Color.green), (menu.SoundsLabel.text, menu.SoundsLabel.color));
        Assert.Equal(("打开音乐", Color.green), (menu.MusicLabel.text, menu.MusicLabel.color));
        Assert.False(Muted("MenuManager"));
        Program.Do("Back");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Setting"));
    }
}
