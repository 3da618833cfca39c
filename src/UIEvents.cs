/*
 * Drives the gameplay HUD from EventManager events. Damage hits fill a bar, and once it is nearly
 * full they raise game over; game over hides the HUD and, after a delay, shows the failure screen
 * and freezes time. Pause and resume toggle time scale, the pause panel and the bike's sound
 * objects, which are looked up by the BikeMan tag on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIEvents : BroadcasterAndReceiver
{

    [SerializeField]
    
    AudioSource crashSound;
    [SerializeField]
    Image DamageBar;
	[SerializeField]
	GameObject  Levelfailedscreen;
    [SerializeField]
    AudioSource LowCreashSound;
    [SerializeField]
    GameObject PauseScreen;
    [SerializeField]
    GameObject GamePlayUI;
    bool IsGameOver;
    
    

    /// <summary>
    /// Game over hides the gameplay UI, fills the bar and waits 2 seconds before the failure
    /// screen, once. Invoke uses scaled time, so pausing during that wait delays it.
    /// </summary>
    protected override void Start()
    {
        // Calling the base keeps SubscribeToEvents running from Start.
        base.Start();

        EventSys.OnGameOver.AddListener(() =>
        {
            // Both CrashManager and the damage bar can raise game over, so later calls are
            // ignored.
            if (IsGameOver)
                return;
            IsGameOver = true;
            GamePlayUI.SetActive(false);
            crashSound.Play();
            DamageBar.fillAmount = 1f;
            Invoke("GameOver", 2);
           
        });


        EventSys.OnDamageBarEvent.AddListener(() =>
        {
            // Starting from 0, six hits reach 0.90, the seventh takes the bar past 0.95, and the
            // eighth raises game over.
            if (DamageBar.fillAmount < 0.95f)
            {
                DamageBar.fillAmount = DamageBar.fillAmount + 0.15f;
                LowCreashSound.Play();
               
            }
            else
            {
                StaticVariables.Bikehit = true;
                EventSys.OnGameOver.Invoke();
                
            }
        });
    }

    void GameOver()
    {
       
		Levelfailedscreen.SetActive (true);
        PanoramaMonetization.Instance.ShowInterstitial();
        // Time is frozen after the failure screen is shown; OnLevelReload sets it back to 1 before
        // reloading.
        Time.timeScale = 0;
    }
    
    public void OnPauseClick()
    {
        GamePlayUI.SetActive(false);
        PauseAndResumeListener(true, 0f,true);
    }

    public void OnResume()
    {
        GamePlayUI.SetActive(true);

        PauseAndResumeListener(false, 1, false);
    }

    void PauseAndResumeListener(bool PauseScreenActive ,float timeScaleParam,bool wantOffSound)
    {
        Time.timeScale = timeScaleParam;
        BikeSoundsDisable(wantOffSound);
        PauseScreen.SetActive(PauseScreenActive);
    }

    public void BikeSoundsDisable(bool wantOffSound)
    {
        // Expects the BikeMan object's first child to have a child named Sounds, and switches each
        // of that child's children on or off.
        var SoundsChilds = GameObject.FindGameObjectWithTag("BikeMan").transform.GetChild(0).FindChild("Sounds").childCount;
        for (int i = 0; i < SoundsChilds; i++)
        {
            if (wantOffSound)
            {
                GameObject.FindGameObjectWithTag("BikeMan").transform.GetChild(0).FindChild("Sounds").GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                GameObject.FindGameObjectWithTag("BikeMan").transform.GetChild(0).FindChild("Sounds").GetChild(i).gameObject.SetActive(true);

            }
        }
    }
    public void OnHome()
    {
        SceneManager.LoadScene(0);
    }
    public void OnLevelReload()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
