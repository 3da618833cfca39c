/*
 * Enables control of the bike at a given position in Bikes, disables every other bike, and aims
 * the camera at the chosen one.
 */
using UnityEngine;

public class BikeSwitch : MonoBehaviour {
	public Transform[] Bikes;
	public Transform MyCamera;
	public void CurrentBikeActive(int current){
		int index = 0;
		foreach(Transform bike in Bikes){
			// If current is outside the array, every bike is disabled and the camera keeps its old
			// target.
			if(current == index){
				MyCamera.GetComponent<BikeCamera>().target = bike;
				MyCamera.GetComponent<BikeCamera>().Switch = 0;
				bike.GetComponent<BikeControl>().activeControl = true;
			}else{
				bike.GetComponent<BikeControl>().activeControl = false;
			}
			index ++;
		}
	}
}
