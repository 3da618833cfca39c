/*
 * Spawns the gameplay bike. It activates the Bikes entry picked on the selection screen, firing
 * OnPlayerEnable for it, then moves that bike to a random spawn point. On game over it switches
 * off the bike's sound objects and the camera's follow script.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerManager : BroadcasterAndReceiver
{
    public GameObject[] Bikes;
    private GameObject _bike;
    public GameObject[] BikePositions;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        EventSys.OnGameOver.AddListener(() =>
        {
            BikeSoundsDisable();
        });

        // SelectedBike is 1-based, so bike 1 maps to Bikes[0]. An out-of-range value leaves every
        // bike inactive, fires no event and leaves _bike unset.
        BikeActive(StaticVariables.SelectedBike - 1);

        foreach (GameObject bike in Bikes)
        {
            if (bike.activeInHierarchy)
            {
                _bike = bike;
                BikePos();
            }
        }
    }

    public void BikeActive(int bikeNumber)
    {
        for (int i = 0; i < Bikes.Length; i++)
        {
            if (i == bikeNumber)
            {
                Bikes[bikeNumber].SetActive(true);
                EventSys.OnPlayerEnable.Invoke();
            }
            else
            {
                Bikes[i].SetActive(false);
            }
        }
    }

   
    


    public void BikeSoundsDisable()
    {
        var SoundsChilds = _bike.transform.GetChild(0).FindChild("Sounds").childCount;
        for (int i = 0; i < SoundsChilds; i++)
        {
            _bike.transform.GetChild(0).FindChild("Sounds").GetChild(i).gameObject.SetActive(false);
        }

        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollowCS>().enabled = false;
    }


    public void BikePos()
    {
        // The int overload of Random.Range excludes its maximum, so 3 positions give index 0, 1 or
        // 2.
        int rand = Random.Range(0, BikePositions.Length);
        _bike.transform.position = BikePositions[rand].transform.position;
        _bike.transform.rotation = BikePositions[rand].transform.rotation;
    }
    
}
