/*
 * Waits one second of scaled time, then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour {

    void Start()
    {
        Invoke("LoadScene", 1);
    }

    void LoadScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
