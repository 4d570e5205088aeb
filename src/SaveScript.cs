/*
 * Overwrites save.txt in the persistent data folder with the active scene's name.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveScript : MonoBehaviour
{
    public void SaveData()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "save.txt"), SceneManager.GetActiveScene().name);
    }
}
