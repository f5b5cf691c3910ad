/*
 * Sets a currency balance from a CoreGameKit world variable's integer value. It either adds that
 * value to the current balance or replaces the balance with it.
 */
using HutongGames.PlayMaker;
using SIS;
using DarkTonic.CoreGameKit;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class SetFundsAction : FsmStateAction
    {
        public FsmString worldVariableName;

        public FsmString currency;
        public FsmBool isAdd;

        public override void OnEnter()
        {
            if (isAdd.Value)
            {
                // Example: balance 100 and variable 25 give 125 here, while replace mode gives 25.
                DBManager.SetFunds(currency.Value, DBManager.GetFunds(currency.Value) + WorldVariableTracker.GetWorldVariable(worldVariableName.Value).CurrentIntValue);
                Finish();

                // The return stops the replace branch from overwriting the sum just stored.
                return;
            }

            DBManager.SetFunds(currency.Value, WorldVariableTracker.GetWorldVariable(worldVariableName.Value).CurrentIntValue);
            Finish();
        }
    }
}
