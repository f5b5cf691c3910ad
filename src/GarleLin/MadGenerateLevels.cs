/*
 * PlayMaker action that asks the current layout to generate its icons and then finishes at once.
 * In MadMapLayout, the spawning goes on in a coroutine after this action ends.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;

    [ActionCategory("GarleLin")]
    public class MadGenerateLevels : FsmStateAction
    {
        public override void OnEnter()
        {
            MadLayout.currentLayout.Generate();

            this.Finish();
        }
    }
}
