// The host's part, played here in Unity's place: it registers the scenes in build order, opens
// Splash, then runs frames and reads the user's commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static void Main()
    {
        Start();
        string line;
        // ReadLine gives null only when the input ends, so a blank line is still read and passed
        // to Command.
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        // float.Parse and the printed numbers then use a dot for decimals whatever the machine's
        // locale, so "wait 1.5" means one and a half seconds everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        // Registration order is build order: MainMenu is index 0 and Splash index 4, the indices
        // that LoadScene by number resolves against.
        Engine.Register("MainMenu", Scenes.MainMenu);
        Engine.Register("BikeSelection", Scenes.BikeSelection);
        Engine.Register("instuction", Scenes.Instruction);
        Engine.Register("GamePlay", Scenes.GamePlay);
        Engine.Register("Splash", Scenes.Splash);
        // Open switches at once rather than at the end of a frame, so Splash's objects exist
        // before the first command is read.
        Engine.Open("Splash");
    }

    public static void Command(string line)
    {
        // At most two parts: "click Main Camera" gives "click" and "Main Camera". A blank line
        // leaves words[0] empty, which no case matches, so nothing happens.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                GameObject button = GameObject.Find(argument);
                // Find sees only active objects, and a destroyed one converts to false, so a
                // hidden button reports as missing.
                if (button && button.GetComponent<Button>())
                {
                    button.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    Console.WriteLine("no button " + argument);
                }
                break;
            case "key":
                Engine.PressKey(argument);
                break;
            case "speed":
                GameObject bike = GameObject.FindGameObjectWithTag("BikeMan");
                if (bike)
                {
                    bike.GetComponent<BikeControl>().speed = float.Parse(argument);
                }
                else
                {
                    Console.WriteLine("no bike");
                }
                break;
            case "wait":
                // Seconds become frames at 60 a second: "wait 1.5" runs 90 frames, while "wait
                // 0.005" rounds to 0 and runs none.
                for (int frames = (int)Math.Round(float.Parse(argument) * 60); frames > 0; frames--)
                {
                    Engine.Frame();
                }
                break;
            case "look":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
                foreach (GameObject root in Engine.objects.Where(o => o.transform.parent is null).ToList())
                {
                    Look(root.transform, "");
                }
                break;
        }
    }

    static void Look(Transform shown, string indent)
    {
        // Returning here also hides the whole subtree, since the children are never reached.
        if (!shown.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        Console.WriteLine(indent + shown.gameObject.name + " " + shown.position + (text ? " \"" + text.text + "\"" : "") + (image ? " fill " + image.fillAmount.ToString("F2") : ""));
        for (int i = 0; i < shown.childCount; i++)
        {
            Look(shown.GetChild(i), indent + "  ");
        }
    }
}
