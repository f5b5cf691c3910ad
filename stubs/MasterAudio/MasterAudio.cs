// Stand-in for Master Audio: lets the game's scripts run here without the plug-in (nothing plays; mixer, bus and playlist state is kept).
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    /// <summary>Marks a string field as naming a sound group.</summary>
    public class SoundGroupAttribute : PropertyAttribute { }

    /// <summary>The state lives on a hidden object kept across scene loads, as the plug-in's audio object is.</summary>
    public class MasterAudio : MonoBehaviour
    {
        static MasterAudio instance;
        bool mixerMuted, playlistsMuted;
        string playlist;
        readonly HashSet<string> mutedBuses = new HashSet<string>();
        readonly List<string> soundsPlayed = new List<string>();

        static MasterAudio Instance
        {
            get
            {
                if (!instance) instance = FindObjectOfType<MasterAudio>();
                if (!instance)
                {
                    instance = new GameObject("MasterAudio") { hideFlags = HideFlags.HideInHierarchy }.AddComponent<MasterAudio>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }

        public static bool MixerMuted { get { return Instance.mixerMuted; } set { Instance.mixerMuted = value; } }

        public static void MuteAllPlaylists() { Instance.playlistsMuted = true; }
        public static void UnmuteAllPlaylists() { Instance.playlistsMuted = false; }
        /// <summary>For the host: whether the playlists are muted.</summary>
        public static bool PlaylistsMuted { get { return Instance.playlistsMuted; } }

        public static void StartPlaylist(string playlistName) { Instance.playlist = playlistName; }
        /// <summary>Stops the playlist if it is the one playing (any playlist when no name is given).</summary>
        public static void StopPlaylist(string playlistName)
        {
            if (string.IsNullOrEmpty(playlistName) || Instance.playlist == playlistName) Instance.playlist = null;
        }
        public static void StopAllPlaylists() { Instance.playlist = null; }
        /// <summary>For the host: the playlist playing, or null.</summary>
        public static string PlayingPlaylist { get { return Instance.playlist; } }

        public static void MuteBus(string busName) { Instance.mutedBuses.Add(busName); }
        /// <summary>Sound groups are not kept here, so the second flag changes nothing.</summary>
        public static void UnmuteBus(string busName, bool unmuteGroups) { Instance.mutedBuses.Remove(busName); }
        /// <summary>For the host: whether the bus is muted.</summary>
        public static bool IsBusMuted(string busName) { return Instance.mutedBuses.Contains(busName); }

        /// <summary>Notes the sound group asked for; false when no group is named.</summary>
        public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (string.IsNullOrEmpty(sType)) return false;
            Instance.soundsPlayed.Add(sType);
            return true;
        }
        /// <summary>For the host: every sound group asked for, in order.</summary>
        public static List<string> SoundsPlayed { get { return Instance.soundsPlayed; } }
    }
}
