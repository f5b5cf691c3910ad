/*
 * Moves the shop object under a temporary parent and offsets it to local (1000, 1000, 0), keeping
 * it out of the usual view.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.UI;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class UnsetShopManagerContainer : FsmStateAction
    {
        [RequiredField]
        public FsmGameObject shopObject;

        [RequiredField]
        public FsmGameObject tempParent;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            shopObject.Value.transform.parent = tempParent.Value.transform;
            shopObject.Value.transform.localPosition = new Vector3(1000f, 1000f, 0f);
            // Scale is reset too, so a later reparent starts from unit scale.
            shopObject.Value.transform.localScale = Vector3.one;
            Finish();
        }
    }
}
