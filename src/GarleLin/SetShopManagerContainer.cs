/*
 * Moves the shop object under a scene object found by name, with zero local position and unit
 * scale.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.UI;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class SetShopManagerContainer : FsmStateAction
    {
        [RequiredField]
        public FsmGameObject shopObject;

        [RequiredField]
        public FsmString parentObject;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            shopObject.Value.transform.parent = GameObject.Find(parentObject.Value).transform;
            // The local values are reset after reparenting so the shop sits at the new parent's
            // origin at normal size.
            shopObject.Value.transform.localPosition = Vector3.zero;
            shopObject.Value.transform.localScale = Vector3.one;
            Finish();
        }
    }
}
