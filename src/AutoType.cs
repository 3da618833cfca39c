/*
 * Types message into a UI Text one character at a time, playing soundClip for each character when
 * an AudioSource is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoType : MonoBehaviour
{
    public AudioSource sound;
    public AudioClip soundClip;
    public Text ObjectiveText;
    public string message;
    public float letterPause = 0.2f;



      void Start()
    {
        ObjectiveText.text = string.Empty;
        StartCoroutine (TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            ObjectiveText.text += letter;
            if (sound)
            {
                sound.PlayOneShot(soundClip);
            }
            // Each character waits one frame and then letterPause seconds, so 10 characters at 0.2
            // take 2 seconds plus 10 frames.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }


}
