/*
 * Runs the game without an engine loop: BuildScene assembles the scene once, then Step applies one
 * text command, advances one frame so the components can react, and returns a line of pause, time,
 * volume, panel, button and scene state. BuildScene sets the static fields that Step reads, so it
 * must run first.
 */
using System;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// La part du moteur : la scène, puis une frame par commande
public static class Program
{
    /// <summary>
    /// The pause panel, found as the Canvas's first child after the first frame. The click command
    /// picks one of its children by index.
    /// </summary>
    static Transform panel;
    static Button inventory;
    static SteamAchievements achievements;

    public static void BuildScene()
    {
        SceneManager.LoadScene("Game");
        new GameObject("SteamManager").AddComponent<SteamManager>();
        new GameObject("SoundManager").AddComponent<SoundManager>();
        new GameObject("SaveScript").AddComponent<SaveScript>();
        achievements = new GameObject("SteamAchievements").AddComponent<SteamAchievements>();
        new GameObject("Canvas").tag = "Canvas";
        inventory = new GameObject("IconInv").AddComponent<Button>();
        new GameObject("IconNotes").AddComponent<Button>();

        //Prefab de pause : un enfant simple, Options, Menu, Quitter, Reprendre
        GameObject prefab = new("PausePanel");
        prefab.AddComponent<Image>();
        prefab.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            GameObject child = new("Child" + i);
            // Child 0 gets no Button, so children 1 to 4 are the four buttons that click 1 to 4
            // reach.
            if (i > 0) { child.AddComponent<Button>(); }
            child.transform.SetParent(prefab.transform);
        }
        Pause pause = new GameObject("Pause").AddComponent<Pause>();
        (pause.panelPref, pause.boutons) = (prefab, []); //vide dans la scène
        // Pause's Awake and OnEnable already ran inside AddComponent, before its fields were set,
        // so the panel can only appear during this frame. GetChild(0) below depends on that.
        MonoBehaviour.Frame();
        panel = GameObject.FindGameObjectWithTag("Canvas").transform.GetChild(0);
    }

    public static string Step(string line)
    {
        // The appended space gives a one-word command a second element, so arg is empty rather
        // than out of range.
        string[] words = (line + " ").Split(' ');
        string arg = words[1], status = "";
        switch (words[0])
        {
            case "cancel": Input.Release("Cancel"); break;
            // The event is only queued here. SteamManager's Update delivers it during the frame
            // below, and only if Steam initialized.
            case "overlay": SteamAPI.Post(new GameOverlayActivated_t { m_bActive = (byte)(arg == "on" ? 1 : 0) }); break;
            case "inventory": Dat_Game.isOpen = !Dat_Game.isOpen; break;
            case "notes": Dat_Game.notesOpen = !Dat_Game.notesOpen; break;
            case "click": Button button = panel.GetChild(int.Parse(arg)).GetComponent<Button>(); if (button.gameObject.activeSelf) { button.onClick.Invoke(); } break;
            case "unlock": achievements.UnlockSteamAchievement(arg); break;
            case "lock": achievements.DEBUG_LockAchievements(arg); break;
            case "status": status = $"{arg} unlocked: {achievements.GetSteamAchievementsStatus(arg)}\n"; break;
        }
        MonoBehaviour.Frame();
        return status + $"paused={Pause.isPaused} timeScale={Time.timeScale} volume={AudioListener.volume} panel={panel.GetComponent<Image>().color.a} buttons={inventory.interactable} scene={SceneManager.GetActiveScene().name} from={ActiveScene.activename}";
    }

    public static void Main()
    {
        BuildScene();
        // Stops at end of input, when ReadLine returns null, or once something has requested
        // quitting.
        while (!Application.quitRequested && Console.ReadLine() is string line) { Console.WriteLine(Step(line)); }
    }
}
