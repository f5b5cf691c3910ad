/*
 * After a purchase, refreshes world variables for a consumable virtual item and for the coin and
 * gem balances.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class UpdateWorldVariables : FsmStateAction
    {
        public FsmString itemId;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            Debug.Log ("UpdateWorldVariables: " + itemId.Value);
            IAPObject currItem = IAPManager.GetIAPObject (itemId.Value);
            if (currItem.type == IAPType.consumableVirtual)
            {
                // The id needs at least one underscore, since part [1] is read. Parts after the
                // second underscore are ignored.
                string[] splitStr = itemId.Value.Split ('_');
                // For example, an id "coins_500" gives "coins|500". The false flag here differs
                // from the true flag used for the balance updates below.
                WorldVariableLink.Instance.UpdateWorldVariable (splitStr [0] + "|" + splitStr [1], false);
            }
            WorldVariableLink.Instance.UpdateWorldVariable ("Coins|" + DBManager.GetFunds ("Coins"), true);
            WorldVariableLink.Instance.UpdateWorldVariable ("Gems|" + DBManager.GetFunds ("Gems"), true);
            Finish ();
        }
    }
}
