/*
 * NodeCanvas counterpart of SetFundsAction. It adds the world variable's integer to a currency
 * balance, or replaces the balance with it, then ends successfully.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using SIS;
using DarkTonic.CoreGameKit;

namespace GarleLin
{
    [Category("GarleLin")]
    public class SetFundsActionTask : ActionTask
    {
        public BBParameter<string> worldVariableName;

        public BBParameter<string> currency;
        public BBParameter<bool> isAdd;

        protected override void OnExecute()
        {
            if (isAdd.value)
            {
                // Example: balance 100 and variable 25 store 125. Replace mode stores 25.
                DBManager.SetFunds(currency.value, DBManager.GetFunds(currency.value) + WorldVariableTracker.GetWorldVariable(worldVariableName.value).CurrentIntValue);
                EndAction(true);

                // Without this return, the replace branch below would overwrite the added total.
                return;
            }

            DBManager.SetFunds(currency.value, WorldVariableTracker.GetWorldVariable(worldVariableName.value).CurrentIntValue);
            EndAction(true);
        }
    }
}
