/*
 * Small NodeCanvas actions that wrap plugin calls: starting a MasterAudio playlist by name,
 * stopping one playlist or all of them, and sending an ootii dispatcher message with zero delay.
 * Each makes its call and ends successfully within the same execute.
 */
using DarkTonic.MasterAudio;

using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using com.ootii.Messages;

namespace PluginActionTasks
{
    public class MasterAudioPlaylistPlay : ActionTask
    {
        public BBParameter<string> playlistName;
        protected override void OnExecute()
        {
            MasterAudio.StartPlaylist(playlistName.value);
            EndAction(true); //end the action
        }
    }

    public class MasterAudioPlaylistStop : ActionTask
    {
        public BBParameter<bool> stopAll;
        public BBParameter<string> playlistName;
        protected override void OnExecute()
        {
            // When stopAll is set, playlistName is ignored.
            if (stopAll.value) MasterAudio.StopAllPlaylists();
            else MasterAudio.StopPlaylist(playlistName.value);
            EndAction(true); //end the action
        }
    }

    public class OotiiMessageDispatchTask : ActionTask
    {
        public BBParameter<string> message;
        protected override void OnExecute()
        {
            MessageDispatcher.SendMessage(message.value, 0f);
            EndAction(true); //end the action
        }
    }
}
