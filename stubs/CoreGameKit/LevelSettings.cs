// Stand-in for Core GameKit's LevelSettings waves and WaveSyncroPrefabSpawner: lets the game's scripts run here without the plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>One wave of the level. A duration of 0 or less means the wave lasts until EndWave.</summary>
    [Serializable]
    public class LevelWave
    {
        public float waveDurationSec;
    }

    /// <summary>The level's waves, run in order from the first frame: a timed wave ends when its time is
    /// up, and the end of the last wave is game over. The static calls work on the scene's LevelSettings
    /// (a hidden one with no waves when the scene has none).</summary>
    public class LevelSettings : MonoBehaviour
    {
        public List<LevelWave> waves = new List<LevelWave>();

        static LevelSettings instance;
        bool started, paused, gameOver;
        int waveIndex = -1;
        float waveElapsed;

        static LevelSettings Instance
        {
            get
            {
                if (!instance || instance.gameObject.hideFlags != HideFlags.None)
                {
                    var made = FindObjectsOfType<LevelSettings>().FirstOrDefault(l => l.gameObject.hideFlags == HideFlags.None);
                    if (made) instance = made;
                }
                if (!instance) instance = new GameObject("LevelSettings") { hideFlags = HideFlags.HideInHierarchy }.AddComponent<LevelSettings>();
                instance.Begin();
                return instance;
            }
        }

        public static bool IsGameOver { get { return Instance.gameOver; } set { Instance.gameOver = value; } }
        public static bool IsWavePaused { get { return Instance.paused; } }
        /// <summary>1 for the first wave; 0 when no wave has started.</summary>
        public static int CurrentWaveNumber { get { return Instance.waveIndex + 1; } }

        internal static LevelWave CurrentWave
        {
            get { var l = Instance; return l.waveIndex >= 0 && l.waveIndex < l.waves.Count ? l.waves[l.waveIndex] : null; }
        }

        void Start() { Begin(); }

        void Begin()
        {
            if (started || waves.Count == 0) return;
            started = true;
            StartWave(0);
        }

        void StartWave(int index)
        {
            waveIndex = index;
            waveElapsed = 0f;
        }

        void Update()
        {
            var wave = waveIndex >= 0 && waveIndex < waves.Count ? waves[waveIndex] : null;
            if (!started || gameOver || paused || wave == null || wave.waveDurationSec <= 0f) return;
            waveElapsed += Time.deltaTime;
            if (waveElapsed >= wave.waveDurationSec) NextWave();
        }

        void NextWave()
        {
            if (waveIndex + 1 < waves.Count) StartWave(waveIndex + 1);
            else gameOver = true;
        }

        /// <summary>Ends the current wave and starts the next one.</summary>
        public static void EndWave()
        {
            var l = Instance;
            if (l.gameOver || CurrentWave == null) return;
            l.NextWave();
        }

        public static void PauseWave() { Instance.paused = true; }
        public static void UnpauseWave() { Instance.paused = false; }

        /// <summary>Starts the current wave's clock over.</summary>
        public static void RestartCurrentWave()
        {
            var l = Instance;
            if (CurrentWave == null) return;
            l.StartWave(l.waveIndex);
        }
    }

    /// <summary>What a WaveSyncroPrefabSpawner spawns in one wave (numbered from 1).</summary>
    [Serializable]
    public class WaveSpecifics
    {
        public int SpawnWaveNumber = 1;
        public Transform prefabToSpawn;
    }

    /// <summary>Spawns, through PoolBoss at its own place, the prefab set for the current wave.</summary>
    public class WaveSyncroPrefabSpawner : MonoBehaviour
    {
        public List<WaveSpecifics> waveSpecs = new List<WaveSpecifics>();

        /// <summary>Spawns one item now; nothing when the wave is paused, the game is over or the
        /// current wave has no item here.</summary>
        public Transform SpawnOneItem()
        {
            if (LevelSettings.IsGameOver || LevelSettings.IsWavePaused) return null;
            var spec = waveSpecs.FirstOrDefault(w => w.SpawnWaveNumber == LevelSettings.CurrentWaveNumber);
            if (spec == null || spec.prefabToSpawn == null) return null;
            return PoolBoss.Spawn(spec.prefabToSpawn, transform.position, transform.rotation);
        }
    }
}
