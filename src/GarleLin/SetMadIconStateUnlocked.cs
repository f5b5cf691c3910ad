/*
 * PlayMaker action that switches the MadIcon on mapIcon to its Unlocked state, shows it and
 * finishes. It fits icons that started as Locked because they were fresh-unlocked.
 */
namespace GarleLin
{
    using HutongGames.PlayMaker;

    public class SetMadIconStateUnlocked : FsmStateAction
    {
        [CheckForComponent(typeof(MadIcon))]
        [RequiredField]
        public FsmGameObject mapIcon;

        public override void OnEnter()
        {
            this.mapIcon.Value.GetComponent<MadIcon>().SetUnlocked();

            this.Finish();
        }
    }
}
