/*
 * Subtracts newValue from the Core GameKit world variable named by worldVariableName when the
 * state is entered, then finishes in the same frame. For example, a CurrentIntValue of 10 with
 * newValue 3 becomes 7.
 */
using System;
using HutongGames.PlayMaker;

[ActionCategory(ActionCategory.Math), Tooltip("Add to the value of an int World Variable in Core GameKit")]
public class CoreGameKitVariableIntSubtract : FsmStateAction {
    [RequiredField]
    [Tooltip("World Variable Name")]
    public FsmString worldVariableName = new FsmString(string.Empty);

    [RequiredField]
    [Tooltip("The value to add to the World Variable.")]
    public FsmInt newValue = new FsmInt(0);
    [Tooltip("Repeat every frame while the state is active.")]

    public override void OnEnter() {
        IntSubtract();

        Finish();
    }

    public override void OnUpdate() {
    }

    private void IntSubtract() {
        // The variable is looked up by name on every entry, so a renamed variable takes effect the
        // next time the state runs.
        DarkTonic.CoreGameKit.WorldVariableTracker.GetWorldVariable(worldVariableName.Value).CurrentIntValue -= newValue.Value;
    }

    public override void Reset() {
        worldVariableName = new FsmString(string.Empty);
        newValue = new FsmInt(0);
    }
}
