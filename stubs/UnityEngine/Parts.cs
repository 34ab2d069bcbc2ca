// Stand-in for the Unity engine, which can't run here: parts that the game's scripts only set or
// start, kept as plain state (no rendering, animation or sound device), and the saved prefs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays for duration seconds of scaled time after its object is enabled.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        double end;
        public bool isPlaying => Time.now < end;
        void OnEnable() => end = Time.now + duration;
    }

    public class Camera : Behaviour { }

    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    /// <summary>Saved to a file in the working folder, read back at first use.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Prefs.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void Save() => System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => Prefs.Clear();
    }
}
