// Stand-in for Unity's sound, texture, collider and coroutine types (UnityEngine). Sounds are
// printed as `sound: OBJECTNAME`; a texture reads the black screen and encodes a real PNG.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine;

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public void Play() => Console.WriteLine("sound: " + gameObject.name);

    public void PlayOneShot(AudioClip clip) => Play();
}

public class BoxCollider : Component
{
}

public class Collision
{
    public GameObject gameObject;
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForEndOfFrame
{
}

public enum TextureFormat
{
    RGB24
}

public class Texture2D : Object
{
    readonly int width, height;
    readonly byte[] pixels;

    public Texture2D(int width, int height, TextureFormat format, bool mipChain)
    {
        this.width = width;
        this.height = height;
        pixels = new byte[width * height * 3];
    }

    public void ReadPixels(Rect source, int destX, int destY)
    {
        for (int row = 0; row < (int)source.height; row++)
        {
            Array.Copy(Screen.pixels, (((int)source.y + row) * Screen.width + (int)source.x) * 3, pixels, ((destY + row) * width + destX) * 3, (int)source.width * 3);
        }
    }

    // Unity uploads the pixels to the graphics card here; there is none in this stand-in.
    public void Apply()
    {
    }

    public byte[] EncodeToPNG()
    {
        var png = new MemoryStream();
        new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
        return png.ToArray();
    }
}
