/*
 * A NodeCanvas condition that never passes through its own check, but yields true once a matching
 * custom event has arrived the set number of times while it is active.
 */
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using ParadoxNotion.Serialization;

namespace GarleLin
{
    [EventReceiver("OnCustomEvent")]
    public class CheckEventCount : ConditionTask
    {
        [RequiredField] public BBParameter<string> eventName;
        protected int currentCount = 0;

        #region Properties

        [RequiredField] public BBParameter<int> eventCount = 1;

        #endregion

        protected override void OnEnable()
        {
            currentCount = 0;
        }

        protected override string info
        {
            get { return $"[{ eventName }] x { eventCount }"; }
        }

        protected override bool OnCheck()
        {
            return false;
        }

        public void OnCustomEvent(EventData receivedEvent)
        {
            // Names are compared through ToUpper, so case is ignored, and events that arrive while
            // the task is inactive are not counted.
            if (isActive && receivedEvent.name.ToUpper() == eventName.value.ToUpper())
            {
                currentCount++;

                // This is an equality test, so the condition fires once, when the count reaches
                // eventCount, and not again until OnEnable resets the count.
                if (currentCount == eventCount.value)
                {
                    YieldReturn(true);
                }
            }
        }
    }
}
