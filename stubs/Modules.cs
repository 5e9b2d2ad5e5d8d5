// Stand-in for the Unity engine and TextMeshPro: sound, rendering, scenes and events as src/ calls
// them. There is no sound device and no renderer: they write one line of what they were given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
            Console.WriteLine($"PlayClipAtPoint({clip.name}, {position})");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public RenderTexture targetTexture;

        /// <summary>The camera on the active object tagged "MainCamera".</summary>
        public static Camera main =>
            SceneManagement.SceneManager.Active().FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();
    }

    public class Canvas : Component { }
    public class Material : Object { }
    public class Texture2D : Object { }

    public class RenderTexture : Object
    {
        static readonly Stack<RenderTexture> released = new Stack<RenderTexture>();
        static int temporaries;
        public readonly int width, height;

        public RenderTexture(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Hands out a released temporary texture again before it makes a new one.</summary>
        public static RenderTexture GetTemporary(int width, int height) =>
            released.Count > 0 ? released.Pop() : new RenderTexture(width, height) { name = "temporary " + ++temporaries };

        public static void ReleaseTemporary(RenderTexture temporary) => released.Push(temporary);
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat = null) =>
            Console.WriteLine($"Graphics.Blit({source.name}, {dest.name}, {mat?.name})");
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        event Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>There are no scene files: the objects made since the last load are the scene.</summary>
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static Scene activeScene = new Scene { name = "Main" };

        internal static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();
        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            activeScene = new Scene { name = sceneName };
        }

        public static void UnloadSceneAsync(Scene scene) => objects.Clear();
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only declares the namespace that BalloonController.cs uses.</summary>
    public static class GraphicsSettings { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
