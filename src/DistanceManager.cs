/*
 * Sums how far this object moves from frame to frame and shows the total in a Text label,
 * truncated to whole meters.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceManager : MonoBehaviour {
    
    public Text Distance;
    private float distanceTravelled;
    private Vector3 lastPosition;
    private void Start()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        // Each frame adds its straight-line step, so a curved path counts its full length rather
        // than the distance from start to end.
        distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;
        // The int cast truncates, so 12.9 shows as 12 Meters.
        Distance.text =  " " + (int)GetDistanceInMetres() + " Meters";
    }

    /// <summary>
    /// Get Distance Travelled in Meters.
    /// </summary>
    /// <returns>float</returns>
    public float GetDistanceInMetres()
    {
        return distanceTravelled / 1.0f;
    }

    /// <summary>
    /// Get Distance Travelled in Kilometers.
    /// </summary>
    /// <returns>float</returns>
    public float GetDistanceInKiloMetres()
    {
        return GetDistanceInMetres() / 1000.0f;
    }
}
