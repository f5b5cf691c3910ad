/*
 * PlayMaker action that moves the YourHere marker onto the target's MadIcon, with or without a
 * tween, and waits for YourHere to call back. The state stays active until that callback arrives.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using UnityEngine.Events;

    [ActionCategory("GarleLin")]
    public class SetYourHereTarget : FsmStateAction
    {
        [CheckForComponent(typeof(YourHere))]
        [RequiredField]
        public FsmGameObject yourHere;

        public FsmGameObject target;

        public FsmBool isTween;
        public FsmEvent completeEvent;

        public override void OnEnter()
        {
            YourHere here = this.yourHere.Value.GetComponent<YourHere>();

            // The target GameObject must carry a MadIcon.
            here.GoToTarget(this.target.Value.GetComponent<MadIcon>(), isTween.Value, new UnityAction(this.OnTweenFinished));
        }

        /// <summary>
        /// Sends completeEvent when one is set; otherwise it finishes the action.
        /// </summary>
        public void OnTweenFinished()
        {
            if (this.completeEvent != null)
            {
                this.Fsm.Event(this.completeEvent);
            }
            else
            {
                this.Finish();
            }
        }
    }
}
