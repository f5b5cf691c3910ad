/*
 * Shows an inventory count in a text field. Its input is messages named UPDATE_INVENTORY_ plus the
 * upper-cased variableName, received only while the component is enabled.
 */
using UnityEngine;
using SIS;
using UnityEngine.Events;
using com.ootii.Messages;
using TMPro;

public class InventoryCountText : MonoBehaviour {

	[SerializeField] TextMeshProUGUI textMesh;
	[SerializeField] string variableName;

	public UpdateInventoryEvent onUpdated;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable()
	{
		// OnDisable builds the name the same way, so the removal matches this registration.
		MessageDispatcher.AddListener ("UPDATE_INVENTORY_" + variableName.ToUpper (), UpdateValues, true);
	}

	void OnDisable()
	{
		MessageDispatcher.RemoveListener ("UPDATE_INVENTORY_" + variableName.ToUpper (), UpdateValues);
	}

	public void UpdateText(string varName, int value)
	{
		// A count for any other variable name is ignored.
		if (varName.ToUpper () != variableName.ToUpper ())
			return;

		UpdateText (value);
	}

	public void UpdateText(int value)
	{
		textMesh.text = value.ToString ();
	}

	public void UpdateValues(IMessage message) 
	{
		// Data must take the form name|total|value. For example, "gems|120|20" invokes
		// onUpdated(120, 20) and shows 20. Fewer than three parts, or a count that is not a
		// number, throws before anything is updated.
		var data = (string)message.Data;
		Debug.Log ("UpdateValues 0: " + data);
		var splittedData = data.Split ('|');
		var messageVariableName = splittedData [0];
		var totalVal = int.Parse (splittedData [1]);
		var val = int.Parse (splittedData [2]);
		
		if (onUpdated != null) {
			onUpdated.Invoke(totalVal, val);
		}
		Debug.Log ("UpdateValues: " + val);
		// The name taken from the message is compared against the field without regard to case.
		UpdateText (messageVariableName, val); 
	}

	[System.Serializable]
	public class UpdateInventoryEvent : UnityEvent<int, int>
	{}
}
