/*
 * A NodeCanvas action that starts the TutorialFlow held in a blackboard variable and succeeds
 * immediately.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace GarleLin
{
    public class StartTutorialFlowTask : ActionTask
    {
        public BBParameter<TutorialFlow> flow;

        protected override void OnExecute()
        {
            flow.value.GoStart();
            EndAction(true);
        }
    }
}
