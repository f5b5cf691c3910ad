/*
 * A PlayMaker action that starts the named Master Audio playlist when its state is entered and
 * finishes at once, without waiting for playback.
 */
using UnityEngine;

namespace PluginHelpers_Playmaker
{
    [HutongGames.PlayMaker.ActionCategory("MasterAudio")]
    public class MasterAudioPlaylistPlay : HutongGames.PlayMaker.FsmStateAction
    {
        /// <summary>
        /// The PlayMaker editor requires this name to be filled in.
        /// </summary>
        [HutongGames.PlayMaker.RequiredField]
        public string playlistName;

        public MasterAudioPlaylistPlay()
        {
        }

        public override void OnEnter()
        {
            DarkTonic.MasterAudio.MasterAudio.StartPlaylist(playlistName);
            Finish();
        }
    }
}
