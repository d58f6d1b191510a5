// Stand-in for the Easy TTS plug-in (EasyTTSUtil), written from the game's calls: speech is printed
// as [speech] text.
using UnityEngine;

public static class EasyTTSUtil
{
    public static void Initialize(string locale, System.Action callback = null) { }

    public static void SpeechAdd(string text) { Engine.Out.WriteLine("[speech] " + text); }

    public static void Stop() { }
}
