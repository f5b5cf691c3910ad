/*
 * Shows a DoozyUI notification from the prefab with the given lifetime and queue flag, and stores
 * the returned notification in saveTo.
 */
using NodeCanvas.Framework;
using UnityEngine;
using ParadoxNotion.Design;

[Category("DoozyUI")]
public class ShowUINotificationAction : ActionTask {

	public BBParameter<GameObject> prefab;
	public BBParameter<float> lifetime;
	public BBParameter<bool> addToNotificationQueue;
	public BBParameter<DoozyUI.UINotification> saveTo;

	protected override void OnExecute()
	{

		saveTo.value = DoozyUI.UIManager.ShowNotification (prefab.value, lifetime.value, addToNotificationQueue.value, null);
		EndAction();
	}
}
