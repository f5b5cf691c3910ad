/*
 * Picks a random environment set from the loader on the blackboard, loads it, and sends the chosen
 * index as ENVIRONMENT_INDEX.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;
using com.ootii.Messages;

public class LoadEnvironment : ActionTask
{
    public BBParameter<EnvironmentLoader> environmentLoader;

    public EnvironmentLoader _environmentLoader {
        get {return environmentLoader.value;}
        set {environmentLoader.value = value;}
    }
	protected override void OnExecute()
	{
        // With integer bounds the upper bound is excluded, so 4 sets give an index from 0 to 3.
        int setIndex = UnityEngine.Random.Range(0, _environmentLoader.environmentSets.Count);
        _environmentLoader.LoadSet(setIndex);
        MessageDispatcher.SendMessageData("ENVIRONMENT_INDEX", setIndex, 5f);
		EndAction();
	}
}
