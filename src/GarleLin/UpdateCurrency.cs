/*
 * Pushes the current coin and gem balances into world variables as "Name|value" strings.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SIS;

namespace GarleLin
{
	[ActionCategory("GarleLin")]
	public class UpdateCurrency : FsmStateAction
    {
        public override void Reset()
        {
        }

        public override void OnEnter()
        {
			Debug.Log("UpdateCurrency... ");
			// The text before '|' names the variable and the text after it is the value, for
			// example "Coins|120".
			WorldVariableLink.Instance.UpdateWorldVariable ("Coins|" + DBManager.GetFunds ("Coins"), true);
            WorldVariableLink.Instance.UpdateWorldVariable("Gems|" + DBManager.GetFunds("Gems"), true);
            Finish();
        }
    }
}
