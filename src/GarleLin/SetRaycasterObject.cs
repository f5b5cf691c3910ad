/*
 * Finds an instantiated popup by name and stores one of its children in an FSM variable.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class SetRaycasterObject : FsmStateAction
    {
        public FsmString popupToFind;
        public FsmString childName;
        public FsmGameObject raycasterObject;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            // Unity names instantiated copies with a "(Clone)" suffix, so the base name alone
            // would not match.
            GameObject popupToFindObject = GameObject.Find (popupToFind.Value + "(Clone)");
            // transform.Find searches by name or path below the popup, not the whole scene.
            raycasterObject.Value = popupToFindObject.transform.Find (childName.Value).gameObject;
			Finish();
        }
    }
}
