// Stand-in for Unity's runtime statics: Time, Random, Screen, Camera, Debug, Application,
// SceneManager, and the TextAsset, Sprite and SpriteRenderer assets.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so each run gives the same sequence until InitState is called; Unity
        /// starts from a varying seed.
        /// </summary>
        static System.Random _random = new System.Random(0);

        public static void InitState(int seed) { _random = new System.Random(seed); }

        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }

        public static float Range(float min, float max) { return min + (max - min) * (float)_random.NextDouble(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size here; Unity reports the actual screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    // The orthographic camera at the origin: screen (0..1280, 0..720) is world (-6.4..6.4, -3.6..3.6).
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3(p.x / 1280f * 12.8f - 6.4f, p.y / 720f * 7.2f - 3.6f, p.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public enum SystemLanguage { English, Vietnamese }

    public static class Application
    {
        /// <summary>
        /// Always English here; Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static void OpenURL(string url) { Console.WriteLine("url: " + url); }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
    }
}

namespace UnityEngine.UI
{
    // Present because src/AudioLocalController.cs names the namespace; nothing in it is used.
    public static class UINamespace { }
}
