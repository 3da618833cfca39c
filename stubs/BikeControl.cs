// Stand-in for the bike kit's controller: while it has control it rides straight ahead at speed
// km/h. The kit itself can't be had here.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public bool activeControl = true;
    public float speed;

    void Update()
    {
        if (activeControl)
        {
            transform.position += transform.rotation * Vector3.forward * (speed / 3.6f * Time.deltaTime);
        }
    }
}
