/*
 * Drives Program.Step with command strings and checks the returned state line, component fields
 * and Steam stub sets. xUnit builds a fresh instance for each test, so the constructor's Build
 * resets the pause and panel flags, time scale, volume, recorded scene and Steam availability,
 * then rebuilds the scene before every test.
 */
using System.IO;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Une seule classe : l'état statique est partagé, un test à la fois
public class PauseTests
{
    /// <summary>
    /// Expected line while paused: time stopped, volume 0, panel alpha 0.9, the inventory button
    /// not interactable, and no scene recorded.
    /// </summary>
    const string Paused = "paused=True timeScale=0 volume=0 panel=0.9 buttons=False scene=Game from=";
    const string Unpaused = "paused=False timeScale=1 volume=1 panel=0 buttons=True scene=Game from=";

    public PauseTests() { Build(true); }

    static void Build(bool steam)
    {
        Pause.isPaused = Dat_Game.isOpen = Dat_Game.notesOpen = false;
        Time.timeScale = AudioListener.volume = 1;
        ActiveScene.activename = null;
        SteamAPI.clientRunning = steam;
        Program.BuildScene();
    }

    /// <summary>
    /// With the inventory or notes open, a cancel leaves the game running. Closing the overlay does
    /// not undo a pause started by cancel, and click 4 resumes.
    /// </summary>
    [Theory]
    [InlineData(true, "cancel")]
    [InlineData(false, "cancel", "cancel")]
    [InlineData(true, "overlay on")]
    [InlineData(false, "overlay on", "overlay off")]
    [InlineData(false, "cancel", "click 4")]
    [InlineData(false, "inventory", "cancel")]
    [InlineData(false, "notes", "cancel")]
    [InlineData(true, "cancel", "overlay on", "overlay off")]
    public void PauseState(bool paused, params string[] commands)
    {
        string state = "";
        foreach (string command in commands) { state = Program.Step(command); }
        Assert.Equal(paused ? Paused : Unpaused, state);
        Assert.Equal(!paused, GameObject.Find("IconNotes").GetComponent<Button>().interactable);
    }

    [Theory, InlineData("click 1", "Options"), InlineData("click 2", "Menu")]
    public void OptionsAndMainMenuRecordSceneAndLoad(string click, string scene)
    {
        Program.Step("cancel");
        // Options and Menu load their scene, record the scene left behind in from=, and fully undo
        // the pause.
        Assert.Equal($"paused=False timeScale=1 volume=1 panel=0 buttons=True scene={scene} from=Game", Program.Step(click));
    }

    [Fact]
    public void QuitSavesThenQuits()
    {
        // The stub's persistentDataPath is the working directory, so this relative path is the
        // file SaveData writes.
        File.Delete("save.txt");
        Program.Step("cancel");
        Program.Step("click 3");
        Assert.Equal("Game", File.ReadAllText("save.txt"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void UnlockSetsAndStoresOnce()
    {
        Program.Step("unlock UNLOCK");
        Assert.StartsWith("UNLOCK unlocked: True", Program.Step("status UNLOCK"));
        Assert.Contains("UNLOCK", SteamUserStats.stored);
        // PENDING is achieved but not stored. StoreStats copies every achieved name, so if PENDING
        // stays absent, unlocking an already unlocked name did not store again.
        SteamUserStats.SetAchievement("PENDING");
        Program.Step("unlock UNLOCK");
        Assert.DoesNotContain("PENDING", SteamUserStats.stored);
    }

    [Fact]
    public void LockClears()
    {
        Program.Step("unlock LOCK");
        Program.Step("lock LOCK");
        Assert.StartsWith("LOCK unlocked: False", Program.Step("status LOCK"));
    }

    [Fact]
    public void WithoutSteamAchievementsDisabledAndOverlayIgnored()
    {
        Build(false);
        Assert.False(GameObject.Find("SteamAchievements").GetComponent<SteamAchievements>().enabled);
        // With Init false, SteamManager never runs callbacks, so the posted overlay event is never
        // delivered.
        Assert.Equal(Unpaused, Program.Step("overlay on"));
    }
}
