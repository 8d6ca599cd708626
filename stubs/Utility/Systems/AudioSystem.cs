// Replacement of the in-house Utility framework (not available), written from this game's callers: audio players.
// There is no sound device: players keep what they were asked to play, and music tracks keep their play position.
using System.Collections.Generic;
using UnityEngine;
using Utility.SettingSystem;
using Utility.TaskSystem.Internal;

namespace Utility.GameSystem.AudioSystem
{
    public class AudioPlayer : MonoBehaviour
    {
        // The sounds asked for, in order, with the game time of the request.
        public List<(string key, float time)> Requests { get; } = new List<(string, float)>();

        public void Play(string key) => Requests.Add((key, Time.time));
    }

    // Plays music tracks, several at once while they cross-fade.
    public class MusicAudioPlayer : AudioPlayer
    {
        private readonly Dictionary<MusicSetting, (float startTime, float playedAt)> m_playing =
            new Dictionary<MusicSetting, (float, float)>();

        // Starts the track at startTime seconds into it (fading in over fade's duration); the request keeps its clip's name.
        public void Play(MusicSetting music, float startTime, TweenParam fade)
        {
            m_playing[music] = (startTime, Time.time);
            Play(music.Clip ? music.Clip.name : music.Key);
        }

        // Stops the track (fading out over fade's duration, if any).
        public void Stop(MusicSetting music, TweenParam fade = null) => m_playing.Remove(music);

        // Seconds into the track now; 0 when it is not playing.
        public float GetPerformTime(MusicSetting music) =>
            m_playing.TryGetValue(music, out var p) ? p.startTime + Time.time - p.playedAt : 0f;
    }

    public class MusicSetting : Setting<MusicSettingObject>
    {
        public AudioClip Clip => SettingObject.clip;
    }

    [System.Serializable]
    public class MusicSettingObject : SettingObject<MusicSetting>
    {
        public AudioClip clip;
    }
}
