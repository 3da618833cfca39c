using System.Collections;
using UnityEngine;

public class ScreenShot : MonoBehaviour {

    int count = 0;

    void Update()
    {
        if (Input.GetKeyDown("k"))
            StartCoroutine(ScreenshotEncode());
    }

    /// <summary>
    /// Pixels can be read only from the finished frame, hence the wait. Files go one level above
    /// the data folder, and count restarts at 0 each run, so earlier files with the same name are
    /// overwritten.
    /// </summary>
    IEnumerator ScreenshotEncode()
    {
        // wait for graphics to render
        yield return new WaitForEndOfFrame();

        

        // create a texture to pass to encoding
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

        // put buffer into texture
        texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        texture.Apply();

        // wait for frame to finish
        yield return 0;

        // create a file and write png into it
        byte[] bytes = texture.EncodeToPNG();
        string path = Application.dataPath + "/../testscreen-" + count + ".png";
        System.IO.File.WriteAllBytes(path, bytes);
        count++;
        // Frees the full-screen texture that each capture allocates.
        DestroyObject(texture);
        Debug.Log(path);
    }
}
