/*
 * Keeps the state active for one whole frame after entry, finishing on the second OnUpdate.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace GarleLin
{
    public class NextFrameAction : FsmStateAction
    {
        private bool isNextFrame;

        public override void OnEnter()
        {
            // Clearing the flag on every entry makes each re-entry wait a full frame again.
            isNextFrame = false;
        }

        public override void OnUpdate()
        {
            if (!isNextFrame) {
                isNextFrame = true;
            } else {
                Finish();
            }
        }
    }
}
