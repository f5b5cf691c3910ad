/*
 * Turns a UI object's GraphicRaycaster off when shouldDisable is true and on when it is false.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class ToggleGraphicRaycaster : FsmStateAction 
    {
        [RequiredField]
        [CheckForComponent(typeof(GraphicRaycaster))]
        public FsmGameObject uiObject;

        public FsmBool shouldDisable;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            var raycaster = uiObject.Value.GetComponent<GraphicRaycaster>();

            // If the component is missing, nothing changes and the action still finishes.
            if (raycaster != null)
                raycaster.enabled = !shouldDisable.Value;
            Finish();
        }
    }
}
