/*
 * Drives the level scene through typed commands, as a player would. Each test restarts on the menu
 * and presses a level button, which makes the menu load scene 1. It then reads the active objects,
 * saved prefs, label fields and printed ad lines. Lookups go through GameObject.Find, so hidden
 * objects read as absent, and Place needs an active object. A "wait 1" runs four frames of 0.25
 * each. Quarters are exact in float, so the timer values compare with Assert.Equal.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Calls Program.Start again after the base constructor has, so every call begins on a fresh
    /// menu with cleared prefs. The button's frame ends in a scene load, and Program then runs the
    /// level's first frame, so GameMaster has already run Start.
    /// </summary>
    static GameMaster Level(string button)
    {
        Program.Start();
        Program.Do(button);
        return GameObject.Find("GameMaster").GetComponent<GameMaster>();
    }

    static Transform Place(string name) => GameObject.Find(name).transform;

    [Fact]
    public void LevelShowsOnlyItsPassengerAndTargetAndPlacesTheCar()
    {
        // The scene leaves the car at a transform's default place.
        var scene = new Transform();
        // The default transform sits at the zero vector with identity rotation, which is where the
        // car stays when a level does not move it.
        var start = (scene.position, scene.rotation);
        var car = Level("LevelFour").Player.transform;
        // Order sorts the names, so the check does not depend on the order the objects were built
        // in.
        Assert.Equal(new[] { "Passengers4", "Target4" }, Engine.Scene.Where(o => o.activeSelf && (o.name.StartsWith("Passengers") || o.name.StartsWith("Target"))).Select(o => o.name).Order());
        // For level four the car takes Spawn1's position, (10, 0, -5), but keeps the default
        // rotation.
        Assert.Equal((Place("Spawn1").position, start.rotation), (car.position, car.rotation));
        car = Level("LevelNine").Player.transform;
        Assert.Equal((Place("Spawn1").position, Place("Spawn1").rotation), (car.position, car.rotation));
        car = Level("LevelEleven").Player.transform;
        Assert.Equal((Place("Spawn4").position, Place("Spawn4").rotation), (car.position, car.rotation));
        car = Level("LevelEight").Player.transform;
        // Level eight leaves both the position and the rotation at the defaults.
        Assert.Equal(start, (car.position, car.rotation));
    }

    [Fact]
    public void CiviliansAreCountedAndTheTimerRunsOnlyWhilePlaying()
    {
        var game = Level("LevelTwo");
        // The label counts the active objects tagged Civilian, and this level leaves one of them,
        // Passengers2, active.
        Assert.Equal("1", game.dinoLabel.text);
        Program.Do("hide Passengers2");
        Assert.Equal("0", game.dinoLabel.text);
        float time = game.TotlalTime;
        Program.Do("wait 1");
        // The timer is read after the hide command's own frame, so the four waited frames take off
        // exactly 4 × 0.25 = 1.
        Assert.Equal(time - 1, game.TotlalTime);
        Program.Do("Pause");
        // The timer is read again after the Pause frame, so the wait alone is measured.
        time = game.TotlalTime;
        Program.Do("wait 1");
        Assert.Equal(time, game.TotlalTime);
    }

    [Fact]
    public void PauseHidesTheCarAndHudAndMutesUntilResume()
    {
        Level("LevelOne");
        Program.Do("Pause");
        Assert.True(Shown("Pause"));
        Assert.False(Shown("Car") || Shown("GamePlay") || Shown("RCCCanvas"));
        // Muted reads the AudioSource that Program put on the same object as the script.
        Assert.True(Muted("GameMaster"));
        Program.Do("Resume");
        Assert.False(Shown("Pause"));
        Assert.True(Shown("Car") && Shown("GamePlay") && Shown("RCCCanvas"));
        Assert.False(Muted("GameMaster"));
    }

    [Fact]
    public void SettingFunShowsTheSettingPanelAndSettingBackReturns()
    {
        Level("LevelOne");
        Program.Do("SettingFun");
        Assert.True(Shown("Setting"));
        Assert.False(Shown("Car") || Shown("GamePlay"));
        Program.Do("SettingBAck");
        Assert.False(Shown("Setting"));
        Assert.True(Shown("Car") && Shown("GamePlay"));
        // Opened from the pause screen, the settings go back to it.
        Program.Do("Pause");
        Program.Do("SettingFun");
        Program.Do("SettingBAck");
        Assert.True(Shown("Pause"));
        Assert.False(Shown("Setting"));
    }

    [Fact]
    public void SoundAndMusicTogglesFlipThePrefsAndTheLabelsAndMusicFollow()
    {
        var game = Level("LevelOne");
        Program.Do("MusicOnOff");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        // Program built the labels at size 24. The music label turns red at 33, and the sound
        // label keeps green at 24.
        Assert.Equal(("关闭音乐", Color.red, 33), (game.MusicLabel.text, game.MusicLabel.color, game.MusicLabel.fontSize));
        Assert.Equal(("打开声音", Color.green, 24), (game.SoundsLabel.text, game.SoundsLabel.color, game.SoundsLabel.fontSize));
        Assert.True(Muted("GameMaster"));
        Program.Do("SoundOnOff");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(("关闭声音", Color.red, 33), (game.SoundsLabel.text, game.SoundsLabel.color, game.SoundsLabel.fontSize));
        Program.Do("MusicOnOff");
        Program.Do("SoundOnOff");
        Assert.Equal(("打开音乐", Color.green), (game.MusicLabel.text, game.MusicLabel.color));
        Assert.Equal(("打开声音", Color.green), (game.SoundsLabel.text, game.SoundsLabel.color));
        Assert.False(Muted("GameMaster"));
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextOnceNoPassengerIsLeftAndNextLevelLoadsIt()
    {
        Level("LevelFour");
        int ads = Ads();
        // With Passengers4 still active, completion alone does not unlock level five.
        Program.Do("set isComplet true");
        Assert.Equal(0, PlayerPrefs.GetInt("L5"));
        Program.Do("hide Passengers4");
        Assert.Equal(1, PlayerPrefs.GetInt("L5"));
        Assert.True(Shown("LevelComplet"));
        Assert.False(Shown("GamePlay"));
        // The ad is counted only after a second of frames, so it comes on a delay rather than in
        // the frame that completes the level.
        Program.Do("wait 1");
        Assert.Equal(ads + 1, Ads());
        Program.Do("NextLevel");
        Assert.Equal(5, MenuManager.LevelNo);
        Assert.True(Shown("Passengers5") && Shown("GamePlay"));
        // "LevelTwenlve" is the method name as spelled in the script.
        Level("LevelTwenlve");
        Program.Do("set isComplet true");
        Program.Do("NextLevel");
        // After the last level, NextLevel keeps LevelNo at 12 and the complete panel stays up.
        Assert.Equal(12, MenuManager.LevelNo);
        Assert.True(Shown("LevelComplet"));
    }

    [Fact]
    public void GameOverShowsItsPanelWithOneAdRestartRebuildsAndMenuLeaves()
    {
        Level("LevelThree");
        Program.Do("hide Passengers3");
        // The count is taken after the hide, so only the ad from game over is measured.
        int ads = Ads();
        Program.Do("set isGamOver true");
        Program.Do("wait 1");
        Assert.True(Shown("GameOver"));
        Assert.Equal(ads + 1, Ads());
        Program.Do("Restart");
        Assert.Equal(3, MenuManager.LevelNo);
        // Restart rebuilds the scene, which brings back the hidden passenger.
        Assert.True(Shown("Passengers3") && Shown("GamePlay"));
        Assert.False(Shown("GameOver"));
        Program.Do("Menu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("Menu"));
    }

    [Fact]
    public void SteerChangeCyclesOneToThree()
    {
        Level("LevelOne");
        var steps = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            Program.Do("SteerChange");
            steps.Add(GameMaster.steerInput);
        }
        // The test expects three clicks to step through 2 and 3 and then wrap back to 1.
        Assert.Equal(new[] { 2, 3, 1 }, steps);
    }
}
