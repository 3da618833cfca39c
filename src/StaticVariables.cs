/*
 * Static state shared across scenes: the 1-based chosen bike, two store links, and a crash flag
 * set on game over.
 */
using UnityEngine;

public class StaticVariables
{
    public static int SelectedBike = 1;
    public const string RateUs = "https://play.google.com/store/apps/details?id=com.example.bikegame";
    public const string MoreApps = "https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en";
   


    public static bool Bikehit;
    
   

    public static void reset()
    {
    }
}
