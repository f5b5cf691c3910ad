/*
 * Forwards the blackboard event name to the ally AI via GameManager, then ends successfully.
 */
using NodeCanvas.Framework;

public class SendAllyAIEvent : ActionTask {
    public BBParameter<string> eventName;

    protected override void OnExecute() {
        GameManager.Instance.AllyAISendEvent(eventName.value);

        EndAction(true);
    }
}
