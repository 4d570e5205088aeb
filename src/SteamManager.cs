/*
 * Initializes Steam once on Awake and pumps Steam callbacks every Update only if that succeeded.
 */
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized { get; private set; }

    private void Awake()
    {
        Initialized = SteamAPI.Init();
    }

    //Distribue les callbacks Steam (overlay)
    private void Update()
    {
        if (Initialized) { SteamAPI.RunCallbacks(); }
    }
}
