/*
 * Main menu: resets time scale, requests a banner ad, keeps the screen awake, loads BikeSelection
 * on Play and opens the two links held in StaticVariables.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour 
{

    public GameObject LoadingScreen;
    public GameObject AudioSourceBg;

    
    void Start()
    {
        // Reset here because time scale survives scene loads and gameplay can leave it at 0.
        Time.timeScale = 1;
        
        PanoramaMonetization.Instance.ShowBannerAd();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }      
    public void Play()
    {
        LoadingScreen.SetActive(true);
        AudioSourceBg.SetActive(false);

        SceneManager.LoadScene("BikeSelection");
       
    }

    

    public void RateUS()
    {
        Application.OpenURL(StaticVariables.RateUs);
    }

    public void MoreApps()
    {
        Application.OpenURL(StaticVariables.MoreApps);
    }
}
