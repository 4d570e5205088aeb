/*
 * Keeps the last awakened instance statically; muting sets the global listener volume to 0,
 * unmuting to 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void MuteAll()
    {
        AudioListener.volume = 0;
    }

    public void UnMuteAll()
    {
        AudioListener.volume = 1;
    }
}
