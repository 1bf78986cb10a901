// Stand-in for Audio Toolkit's AudioController: prints each sound, remembers the music playing and the category volumes.
using System.Collections.Generic;

public static class AudioController
{
    static string _music;
    static readonly Dictionary<string, float> _volumes = new Dictionary<string, float>();

    public static AudioObject Play(string audioID)
    {
        System.Console.WriteLine("sound: " + audioID);
        return new AudioObject();
    }

    // The music plays until StopAll (or other music replaces it).
    public static AudioObject PlayMusic(string audioID)
    {
        System.Console.WriteLine("sound: " + audioID);
        _music = audioID;
        return new AudioObject();
    }

    public static bool IsPlaying(string audioID)
    {
        return _music != null && _music == audioID;
    }

    public static void StopAll()
    {
        _music = null;
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        _volumes[name] = volume;
    }

    // For tests: the volume last set for the category (1 when never set).
    public static float GetCategoryVolume(string name)
    {
        float v;
        return _volumes.TryGetValue(name, out v) ? v : 1;
    }

    // Called by Host.Reset: no music, default volumes.
    internal static void Reset()
    {
        _music = null;
        _volumes.Clear();
    }
}
