/*
 * Logs ENABLE or DISABLE to the console each time this component is enabled or disabled.
 */
using UnityEngine;

public class EnableDisableDebug : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

    private void OnEnable()
    {
        Debug.Log("ENABLE");
    }

    private void OnDisable()
    {
        Debug.Log("DISABLE");
    }
}
