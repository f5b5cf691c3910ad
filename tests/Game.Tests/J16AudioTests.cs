/*
 * Checks that the music and sound switches on the settings screen mute MasterAudio and that the
 * music choice survives a restart, and that the MasterAudio playlist, bus and mini-boss sound
 * helpers drive its static state. Boot builds the audio settings manager and gives it a frame,
 * then builds the screen's buttons, toggles and sync object and gives them a frame, and only then
 * wires each toggle to its AudioButtons handler. The restart case destroys every GameObject and
 * boots again, so any state carried over must come from PlayerPrefs.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J16AudioTests : Scene
    {
        // The boot scene's kept manager, then the settings screen's toggles wired to AudioButtons.
        static (Toggle bgm, Toggle sfx) Boot()
        {
            // The manager is made and given a frame before the screen objects exist, so it is
            // already set up when they start.
            Make<AudioSettingsManager>("AudioSettings");
            EngineHost.Frames(1);
            var buttons = Make<AudioButtons>("AudioButtons");
            var bgm = Make<Toggle>("BgmToggle");
            var sfx = Make<Toggle>("SfxToggle");
            Make<AudioButtonsSync>("Sync", ("bgmToggle", bgm), ("sfxToggle", sfx));
            EngineHost.Frames(1);
            // Listeners are attached only after the frame in which the sync object runs, so toggle
            // values set during that frame do not reach ToggleBgm or ToggleSfx.
            bgm.onValueChanged.AddListener(buttons.ToggleBgm);
            sfx.onValueChanged.AddListener(buttons.ToggleSfx);
            return (bgm, sfx);
        }

        [Fact]
        public void MusicSwitchedOffStaysOffAfterARestart()
        {
            var (bgm, sfx) = Boot();
            Assert.True(bgm.isOn && sfx.isOn);
            Assert.False(MasterAudio.PlaylistsMuted || MasterAudio.MixerMuted);

            // Clicking flips isOn, which fires onValueChanged into ToggleBgm: the music status
            // goes false and playlists mute while the mixer is left alone.
            bgm.OnPointerClick(null);
            Assert.False(AudioSettingsManager.Instance.BgmStatus);
            Assert.True(MasterAudio.PlaylistsMuted);
            Assert.False(MasterAudio.MixerMuted);

            // Restart: every object goes, PlayerPrefs stay.
            foreach (var go in Object.FindObjectsOfType<GameObject>()) Object.DestroyImmediate(go);
            // With the objects gone the playlist mute reads false again, so the mute seen after
            // the next Boot has to come from the saved setting.
            Assert.False(MasterAudio.PlaylistsMuted);
            (bgm, sfx) = Boot();
            // Only the music choice was changed, so after the reboot the music toggle starts off
            // and the sound toggle still starts on.
            Assert.False(bgm.isOn);
            Assert.True(sfx.isOn);
            Assert.True(MasterAudio.PlaylistsMuted);

            sfx.OnPointerClick(null);
            Assert.True(MasterAudio.MixerMuted);
        }

        [Fact]
        public void PlaylistTasksAndActionStartAndStopPlaylists()
        {
            var agent = new GameObject("Graph");
            // The NodeCanvas task is run straight on a bare GameObject agent and is expected to
            // return Success and make "Battle" the playing playlist.
            Assert.Equal(Status.Success, new PluginActionTasks.MasterAudioPlaylistPlay { playlistName = "Battle" }.Execute(agent));
            Assert.Equal("Battle", MasterAudio.PlayingPlaylist);

            var fsm = Make<PlayMakerFSM>("FSM");
            var play = new PluginHelpers_Playmaker.MasterAudioPlaylistPlay { playlistName = "Menu" };
            // The PlayMaker action is expected to finish as soon as it is entered, replacing
            // "Battle" with "Menu".
            fsm.Enter(play);
            Assert.True(play.Finished);
            Assert.Equal("Menu", MasterAudio.PlayingPlaylist);

            // stopAll ignores the name.
            new PluginActionTasks.MasterAudioPlaylistStop { stopAll = true, playlistName = "Battle" }.Execute(agent);
            Assert.Null(MasterAudio.PlayingPlaylist);
        }

        [Fact]
        public void BusEnableMutesAndUnmutesEveryListedBus()
        {
            var agent = new GameObject("Graph");
            var buses = new List<string> { "Sfx", "Voice" };
            // busName holds a list, and one execution mutes every listed bus when isEnabled is
            // false and unmutes them all when it is true.
            new PluginActionTasks.MasterAudioBusEnable { busName = buses, isEnabled = false }.Execute(agent);
            Assert.True(MasterAudio.IsBusMuted("Sfx") && MasterAudio.IsBusMuted("Voice"));
            new PluginActionTasks.MasterAudioBusEnable { busName = buses, isEnabled = true }.Execute(agent);
            Assert.False(MasterAudio.IsBusMuted("Sfx") || MasterAudio.IsBusMuted("Voice"));
        }

        [Fact]
        public void MiniBossPlaysTheSoundOfItsAttackKind()
        {
            // The helper's two sound names are set by field name; the first trigger plays the
            // normal attack sound, and after isSpecialAttack is set the second plays the special
            // one, in that order.
            var helper = Make<MiniBossAttackSFXHelper>("MiniBoss", ("normalAtk_sfx", "Slash"), ("specialAtk_sfx", "Roar"));
            helper.TriggerAttackSFX();
            helper.isSpecialAttack = true;
            helper.TriggerAttackSFX();
            Assert.Equal(new[] { "Slash", "Roar" }, MasterAudio.SoundsPlayed);
        }
    }
}
