/*
 * Shows the loading screen, then loads the GamePlay scene synchronously when LoadSceneUnity is
 * called.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class InstructionManager : MonoBehaviour
{
	
	public GameObject LoadingScreen;
   
	
	public void LoadSceneUnity ()
	{
		LoadingScreen.SetActive (true);
		
		SceneManager.LoadScene ("GamePlay");
	}
}
