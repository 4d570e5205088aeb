/*
 * Runs the in-game pause menu. At start it creates a pause panel under the object tagged Canvas.
 * It then toggles pause when Cancel is released while neither inventory nor notes is open, and
 * when the Steam overlay opens or closes. Pausing sets the static isPaused flag, mutes sound,
 * freezes Time.timeScale, shows the panel's children, wires its buttons and disables the inventory
 * and notes icons, and unpausing undoes those steps. The menu and options buttons unpause, store
 * the current scene name in ActiveScene and load another scene, while quit saves first.
 */
using Steamworks;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    //Variables editor
    public static bool isPaused = false;
    public GameObject panelPref;

    //Private variables
    private GameObject currentPanel;
    private Image panelImg;

    [HideInInspector]
    public Button[] boutons;


    // Steam Callbacks
    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
    /// <summary>
    /// Records whether the game was already paused when the overlay opened, so closing the overlay
    /// leaves a pause the player chose in place.
    /// </summary>
    private static bool pausedOnSteamOverlay = false;



    private void OnEnable()
    {
        if (SteamManager.Initialized)
        {
            // The callback is only registered when Steam is initialized, so without Steam the
            // overlay never pauses the game.
            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
        }
    }
    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        //Ouverture de l'overlay Steam et pause du jeu
        if (pCallback.m_bActive != 0)
        {
            if (isPaused) { pausedOnSteamOverlay = true; }
            else
            {
                pausedOnSteamOverlay = false;
                LaPause();
            }
            Debug.Log("Steam Overlay ON");
        }

        //Fermeture de l'overlay et unpause
        else
        {
            if (!pausedOnSteamOverlay) { UnPause(); }
            Debug.Log("Steam Overlay OFF");
        }
    }

    void Start()
    {
        //Création du panel de pause dans le canvas
        currentPanel = Instantiate(panelPref, GameObject.FindGameObjectWithTag("Canvas").transform);


        //Image du pref pause 
        panelImg = currentPanel.GetComponent<Image>();
        // The panel starts fully transparent with its children hidden, so it exists in the scene
        // but shows nothing until LaPause.
        panelImg.color = new Color(0, 0, 0, 0);



        //Désactiver les images du pref pause
        foreach (Transform image in panelImg.transform) { image.gameObject.SetActive(false); }


        //Récupérer les boutons inventaire et Dat
        boutons = new Button[2];
        // Both objects must exist when Start runs, since a failed Find leaves nothing to call
        // GetComponent on.
        boutons[0] = GameObject.Find("IconInv").GetComponent<Button>();
        boutons[1] = GameObject.Find("IconNotes").GetComponent<Button>();
    }


    void Update()
    {
        //Si Echap est relâché et si les inventaires sont fermés
        if (Input.GetButtonUp("Cancel") && !Dat_Game.isOpen && !Dat_Game.notesOpen)
        {
            //Pause
            if (!isPaused) { LaPause(); }

            //Unpause
            else { UnPause(); }
        }
    }


    //Pause
    public void LaPause()
    {
        //Mute
        isPaused = true;
        SoundManager.Instance.MuteAll();
        // Update still runs at a time scale of 0, which is why Cancel can still unpause.
        Time.timeScale = 0;

        // Stack le panel de pause par dessus l'écran
        panelImg.color = new Color(0, 0, 0, 0.90f);

        foreach (Transform unchild in panelImg.transform)
        {
            unchild.gameObject.SetActive(true);
        }

        //Les bouttons
        currentPanel.transform.GetChild(1).GetComponent<Button>().onClick.RemoveListener(Options);
        // Removing each listener before adding it keeps one listener per button even though
        // LaPause runs on every pause. Buttons are found by child position, so children 1 to 4 map
        // to Options, MainMenu, Quitter and UnPause.
        currentPanel.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(Options);
        currentPanel.transform.GetChild(2).GetComponent<Button>().onClick.RemoveListener(MainMenu);
        currentPanel.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(MainMenu);
        currentPanel.transform.GetChild(3).GetComponent<Button>().onClick.RemoveListener(Quitter);
        currentPanel.transform.GetChild(3).GetComponent<Button>().onClick.AddListener(Quitter);
        currentPanel.transform.GetChild(4).GetComponent<Button>().onClick.RemoveListener(UnPause);
        currentPanel.transform.GetChild(4).GetComponent<Button>().onClick.AddListener(UnPause);

        //Désactiver les boutons
        foreach (Button bouton in boutons) { bouton.interactable = false; }
    }


    //UnPause
    public void UnPause()
    {
        isPaused = false;
        SoundManager.Instance.UnMuteAll();
        Time.timeScale = 1;

        // Cacher le panel de pause
        panelImg.color = new Color(0, 0, 0, 0f);

        foreach (Transform unchild in panelImg.transform)
        {
            unchild.gameObject.SetActive(false);
        }

        //Activer les boutons
        foreach (Button bouton in boutons) { bouton.interactable = true; }
    }


    //Menu principal
    public void MainMenu()
    {
        // Unpausing before the load resets the global time scale and sound, which would otherwise
        // stay frozen and muted in the next scene.
        UnPause();

        GameObject go = new GameObject("Scene");
        go.AddComponent<ActiveScene>();
        // activename is static, so the name is kept after this scene unloads.
        ActiveScene.activename = SceneManager.GetActiveScene().name;

        SceneManager.LoadScene("Menu");
    }

    //Quitter
    public void Quitter()
    {
        GameObject.Find("SaveScript").GetComponent<SaveScript>().SaveData();
        Application.Quit();
    }


    //Options
    public void Options()
    {
        // As in MainMenu, unpausing first keeps the Options scene from loading with time stopped
        // and sound muted.
        UnPause();

        GameObject go = new GameObject("Scene");
        go.AddComponent<ActiveScene>();
        ActiveScene.activename = SceneManager.GetActiveScene().name;

        SceneManager.LoadScene("Options");
    }
}
