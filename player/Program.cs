// The start, in the Unity player's place, doing its part and no more: hands the scenes to the
// stand-in engine, loads scene 0 and runs frames from commands read on standard input.
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs each command's frames and prints the screen as it then stands, until the input ends or the
/// game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        System.Console.Write(Start());
        string line;
        while (!Engine.quit && (line = System.Console.ReadLine()) != null)
        {
            System.Console.Write(Run(line));
        }
    }

    /// <summary>
    /// Loads scene 0 and shows its first frame.
    /// </summary>
    public static string Start()
    {
        Scenes.Register();
        Engine.Load(0);
        Engine.Frame();
        return Show();
    }

    /// <summary>
    /// Runs one command: wait S, click TEXT, press NAME or axis NAME VALUE.
    /// </summary>
    public static string Run(string command)
    {
        string[] words = command.Trim().Split(' ');
        string rest = command.Trim().Substring(words[0].Length).Trim();
        float value;
        bool number = float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        int frames = 1;
        if (words[0] == "wait" && words.Length == 2 && number)
        {
            // Frames are a fixed step of 1/50 s.
            frames = Mathf.RoundToInt(value * 50);
        }
        else if (words[0] == "click" && rest != "")
        {
            GUI.clicked = rest;
        }
        else if (words[0] == "press" && words.Length == 2)
        {
            Input.button = rest;
        }
        else if (words[0] == "axis" && words.Length == 3 && number)
        {
            Input.axes[words[1]] = value;
        }
        else
        {
            return "Unknown command: " + command + "\n";
        }
        bool loaded = false;
        for (int frame = 0; frame < frames; frame++)
        {
            loaded = Engine.Frame();
        }
        if (loaded)
        {
            // The new scene's first frame, which draws its screen.
            Engine.Frame();
        }
        return Show();
    }

    /// <summary>
    /// The scene's name, the labels and [buttons] that OnGUI drew, each shown GUITexture, and each
    /// object with a renderer.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder("-- " + Engine.scenes[Application.loadedLevel].name + " --\n");
        foreach (string text in GUI.drawn)
        {
            screen.AppendLine(text.Replace("\n", " / "));
        }
        foreach (GameObject gameObject in Engine.objects)
        {
            GUITexture texture = gameObject.GetComponent<GUITexture>();
            if (texture != null && texture.enabled)
            {
                screen.AppendFormat(CultureInfo.InvariantCulture, "texture {0} alpha {1:F2}\n", texture.texture.name, texture.color.a);
            }
            Renderer renderer = gameObject.GetComponent<Renderer>();
            LineRenderer line = renderer as LineRenderer;
            if (renderer != null)
            {
                screen.AppendFormat("{0} {1} at {2}{3}\n", gameObject.name, renderer.material.name, gameObject.transform.position,
                    line == null ? "" : line.enabled ? " beam to " + line.positions[1] : " beam off");
            }
        }
        return screen.ToString();
    }
}
