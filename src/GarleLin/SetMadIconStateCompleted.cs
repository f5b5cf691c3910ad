/*
 * PlayMaker action that switches the MadIcon on mapIcon to its Completed state, shows it and
 * finishes. It fits icons that started as Unlocked because they were fresh-completed.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;

    public class SetMadIconStateCompleted : FsmStateAction
    {
        [CheckForComponent(typeof(MadIcon))]
        [RequiredField]
        public FsmGameObject mapIcon;

        public override void OnEnter()
        {
            this.mapIcon.Value.GetComponent<MadIcon>().SetCompleted();

            this.Finish();
        }
    }
}
