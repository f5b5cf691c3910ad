/*
 * Node action that mutes or unmutes each bus named in a blackboard list, with one shared flag
 * choosing for all of them.
 */
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using System.Collections.Generic;

namespace PluginActionTasks {
    public class MasterAudioBusEnable : ActionTask {
        public BBParameter<List<string>> busName;
        public BBParameter<bool> isEnabled;

        protected override void OnExecute() {
            foreach (var item in busName.value) {
                if (isEnabled.value) {
                    MasterAudio.UnmuteBus(item, true);
                } else {
                    MasterAudio.MuteBus(item);
                }
            }

            // Completes in the same call, so an empty list also succeeds.
            EndAction(true);
        }
    }
}
