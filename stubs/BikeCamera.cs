// Stand-in for the bike kit's camera: only the fields that BikeSwitch sets.
using UnityEngine;

public class BikeCamera : MonoBehaviour
{
    public Transform target;
    public int Switch;
}
