// Stand-in for the Unity engine, which is not rebuilt here: assets, which are blank placeholders, and
// the components and GUI that show and play them, which draw and play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A sound, known by its name.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A font, known by its name.
    /// </summary>
    public class Font : Object
    {
    }

    /// <summary>
    /// An image, known by its name.
    /// </summary>
    public class Texture : Object
    {
    }

    /// <summary>
    /// An image, known by its name.
    /// </summary>
    public class Texture2D : Texture
    {
    }

    /// <summary>
    /// A material, known by its name.
    /// </summary>
    public class Material : Object
    {
    }

    /// <summary>
    /// Plays nothing: writes the name of each clip that it would play, unless audio is silenced.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume != 0 && !AudioListener.pause)
            {
                System.Console.WriteLine("plays " + clip.name);
            }
        }
    }

    /// <summary>
    /// Shows its object with a material.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    /// <summary>
    /// A line between two points: the player's beam.
    /// </summary>
    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    /// <summary>
    /// The view, drawn into pixelRect.
    /// </summary>
    public class Camera : Behaviour
    {
        public Rect pixelRect;
    }

    /// <summary>
    /// An image over the screen.
    /// </summary>
    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;
    }

    /// <summary>
    /// Draws nothing: keeps the labels and buttons of the frame, in order, for the start to print.
    /// </summary>
    public static class GUI
    {
        public static readonly GUISkin skin = new GUISkin();
        public static readonly List<string> drawn = new List<string>();
        /// <summary>
        /// The text of the button that the start clicks in this frame.
        /// </summary>
        public static string clicked;

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("[" + text + "]");
            return text == clicked;
        }
    }

    /// <summary>
    /// The font and label style of the GUI.
    /// </summary>
    public class GUISkin
    {
        public Font font;
        public readonly GUIStyle label = new GUIStyle();
    }

    /// <summary>
    /// How a GUI element lays out its text.
    /// </summary>
    public class GUIStyle
    {
        public TextAnchor alignment;
    }

    /// <summary>
    /// Where text sits in its rectangle.
    /// </summary>
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        MiddleLeft
    }
}
