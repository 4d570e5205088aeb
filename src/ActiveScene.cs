using UnityEngine;

public class ActiveScene : MonoBehaviour
{
    //Scène quittée pour le menu ou les options
    public static string activename;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
