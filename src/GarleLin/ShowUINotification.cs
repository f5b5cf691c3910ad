/*
 * Shows a DoozyUI notification through UIManager.ShowNotification. It turns FSM-typed inputs into
 * plain values and wraps each FSM event in a UnityAction that sends it. Button names, texts and
 * events are matched by index, left to right. The shown notification can be stored in
 * saveNotification so another action, such as HideUINotification, can hide it later. The action
 * finishes at once only when finishImmediately is set.
 */
using DoozyUI;
using UnityEngine;
using UnityEngine.Events;
using com.ootii.Messages;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ShowUINotification : FsmStateAction
    {
        [UIHint(UIHint.FsmString)] [RequiredField]
        [Tooltip("The prefab name")]
        public FsmString prefabName;

        [UIHint(UIHint.FsmFloat)]
        [Tooltip("How long will the notification be on the screen. Infinite lifetime is -1")]
        public FsmFloat lifetime;

        [UIHint(UIHint.FsmBool)]
        [Tooltip("Should this notification be added to the NotificationQueue or shown right away")]
        public FsmBool addToNotificationQueue;

        [UIHint(UIHint.FsmString)]
        [Tooltip("The text you want to show in the title area (if linked)")]
        public FsmString title;
        [UIHint(UIHint.FsmString)]
        [Tooltip("The message you want to show in the message area (if linked)")]
        public FsmString message;

        [UIHint(UIHint.FsmObject)]
        [Tooltip("The sprite you want the notification icon to have (if linked)")]
        public FsmObject icon;

        [Tooltip("The button names you want the notification to have (from left to right). These values are the ones that we listen to as button click")]
        public string[] buttonNames;

        [Tooltip("The text on the buttons (example: 'OK', 'Cancel', 'Yes', 'No' and so on)")]
        public FsmString[] buttonTexts;

        public FsmEvent[] buttonEvents;

        public FsmEvent hideEvent;

        public FsmGameObject saveNotification;
        public FsmBool finishImmediately = false;

        /// <summary>
        /// Only these fields are reset; the button texts and events, hideEvent, saveNotification
        /// and finishImmediately keep their values.
        /// </summary>
        public override void Reset()
        {
            prefabName = new FsmString() { UseVariable = false, Value = string.Empty };
            lifetime = new FsmFloat() { UseVariable = false, Value = -1 };
            addToNotificationQueue = new FsmBool() { UseVariable = false, Value = false };
            title = new FsmString() { UseVariable = false, Value = null };
            message = new FsmString() { UseVariable = false, Value = null };
            icon = new FsmObject() { UseVariable = false, Value = null };
            buttonNames = null;
        }

        public override void OnEnter()
        {
            // A null icon, or an object that is not a Sprite, becomes null here, which passes no
            // icon.
            var localIcon = icon.Value as Sprite;

            //Events
            UnityAction[] localEvents = null;

            // With no button events, localEvents stays null rather than becoming an empty array.
            if (buttonEvents.Length > 0){
                localEvents = new UnityAction[buttonEvents.Length];

                for (int i = 0; i < buttonEvents.Length; i++) {
                    // A per-iteration copy of the index is needed because a for loop shares i
                    // across iterations. With two buttons and no copy, both lambdas would read i
                    // as 2 and index past the end of the array.
                    int index = i;

                    localEvents[i] = ()=>{Fsm.Event(buttonEvents[index]);};
                }
            }

            // FsmString values are copied into plain strings at entry time, so later changes to
            // those variables do not affect the shown buttons.
            string[] localButtonTexts = new string[buttonTexts.Length];

            for (int i = 0; i < buttonTexts.Length; i++) {
                localButtonTexts[i] = buttonTexts[i].Value;
            }

            // The hide callback stays null when no hideEvent is set, so hiding the notification
            // sends nothing.
            UnityAction localHideEvent = null;
            if (hideEvent != null) {
                localHideEvent = ()=> {Fsm.Event(hideEvent);};
            }

            UINotification notification = UIManager.ShowNotification(prefabName.Value,
            lifetime.Value,
            addToNotificationQueue.Value,
            title.Value,
            message.Value,
            localIcon,
            buttonNames,
            localButtonTexts,
            localEvents,
            localHideEvent);

            // The GameObject is stored only when a variable is bound and the notification was
            // shown right away rather than queued.
            if (saveNotification.IsNone == false && addToNotificationQueue.Value == false) {  
                saveNotification.Value = notification.gameObject;
            }

            // When finishImmediately is false, the action stays active, so button and hide events
            // can still drive transitions from this state.
            if (finishImmediately.Value == true) {
                Finish();
            }
        }
    }
}
