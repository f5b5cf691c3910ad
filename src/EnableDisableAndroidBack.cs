/*
 * Sets the assigned androidBack object active or inactive from a single bool argument.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnableDisableAndroidBack : MonoBehaviour {

    public GameObject androidBack = null;

    public void SetBoolAndroidBack (bool isActive)
    {
        androidBack.SetActive(isActive);
    }

}
