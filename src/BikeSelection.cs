/*
 * Runs the bike-choice screen. The forward and backward buttons step the shared
 * StaticVariables.SelectedBike, and every frame Update eases the camera toward the matching
 * BikePosGameObject entry and shows only that bike's spec panel. Both arrays are read at
 * SelectedBike minus 1, so they need at least four entries to cover values 1 to 4. Nextbutton
 * shows the loading screen, turns off the background audio object and loads the instruction scene
 * after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BikeSelection : MonoBehaviour 
{
    public GameObject AudioSourceBg;
    public GameObject[] BikePosGameObject;
    public GameObject[] BikeSpecs;
    public GameObject LoadingScreen;
    public GameObject SelectionButton;
    public GameObject FarwardBtn;
    public GameObject BackwardBtn;

   

  

    void Start()
    {
        // Time scale persists across scene loads, and gameplay sets it to 0 on pause and game
        // over, so it is reset here.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PanoramaMonetization.Instance.ShowInterstitial();
    }


   

    IEnumerator Loading()
    {
       
        yield return new WaitForSeconds(1.2f);
    }

   

   

    /// <summary>
    /// Activates only the spec panel at index and deactivates the rest; an index outside the array
    /// deactivates all of them.
    /// </summary>
    void ShowBikeSpecs(int index)
    {
        for (int i = 0; i < BikeSpecs.Length; i++)
        {
            if (i == index)
            {
                BikeSpecs[i].SetActive(true);
            }
        else
         {
             BikeSpecs[i].SetActive(false);
         }
        }

      

    }
    void Update()
    {

        if (StaticVariables.SelectedBike == 1)
        {

            BackwardBtn.SetActive(false);
            FarwardBtn.SetActive(true);

            // Lerp by Time.deltaTime moves the camera that fraction of the remaining gap each
            // frame, about 1/60 at 60 fps, so the motion slows as it nears the target.
            GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, BikePosGameObject[StaticVariables.SelectedBike - 1].transform.position, Time.deltaTime);
            ShowBikeSpecs(StaticVariables.SelectedBike - 1);
        }
        if (StaticVariables.SelectedBike == 2)
        {
            BackwardBtn.SetActive(true);
            FarwardBtn.SetActive(true);

            GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, BikePosGameObject[StaticVariables.SelectedBike - 1].transform.position, Time.deltaTime);
            ShowBikeSpecs(StaticVariables.SelectedBike - 1);
        }
        if (StaticVariables.SelectedBike == 3)
        {
            BackwardBtn.SetActive(true);
            FarwardBtn.SetActive(true);
            GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, BikePosGameObject[StaticVariables.SelectedBike - 1].transform.position, Time.deltaTime);
            ShowBikeSpecs(StaticVariables.SelectedBike - 1);
        }
        if (StaticVariables.SelectedBike == 4)
        {
        
            BackwardBtn.SetActive(true);
            FarwardBtn.SetActive(false);
           
            GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, BikePosGameObject[StaticVariables.SelectedBike - 1].transform.position, Time.deltaTime);
            ShowBikeSpecs(StaticVariables.SelectedBike - 1);
        }
    }
    /// <summary>
    /// Nothing clamps the value here. Update hides this button at 1 and the forward button at 4,
    /// and values outside 1 to 4 match no branch in Update.
    /// </summary>
    public void BackwardPressed()
    {
        StaticVariables.SelectedBike--;
      
    }
    public void FarwardPressed()
    {
        StaticVariables.SelectedBike++;
        
    }

    public void Nextbutton()
    {

        LoadingScreen.SetActive(true);
        AudioSourceBg.SetActive(false);
        // The 0.2 second delay lets frames showing the loading screen render before the
        // synchronous scene load starts.
        Invoke("LoadScene", 0.2f);
    }

    void LoadScene()
    {
        SceneManager.LoadScene("instuction");

    }

    public void previousScene()
    {
        Application.LoadLevel("MainMenu");
    }
}
