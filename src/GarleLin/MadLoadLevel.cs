/*
 * PlayMaker action that starts an asynchronous load of the level named in levelName and finishes
 * without waiting for the load.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;
    using MadLevelManager;

    [ActionCategory("GarleLin")]
    public class MadLoadLevel : FsmStateAction
    {
        public FsmString levelName;

        public override void OnEnter()
        {
            MadLevel.LoadLevelByNameAsync(this.levelName.Value);

            this.Finish();
        }
    }
}
