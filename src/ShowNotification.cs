/*
 * Opens DoozyUI notifications. Show with a prefab name uses a single Back button, and the
 * parameterless Show uses the serialized notification name with two buttons.
 */
using DoozyUI;
using UnityEngine;
using UnityEngine.Events;

public class ShowNotification : MonoBehaviour
{

    [SerializeField] private UINotification currentNotification;
    [SerializeField] private string notificationName;

    public void Show(string prefabName)
    {
        UIManager.ShowNotification(prefabName, -1f, false, new string[] { "Back" }, (UnityAction[])null, (UnityAction)null);

        
    }

    public void Show()
    {
        UIManager.ShowNotification(notificationName, -1f, false, new string[] { "Button1", "Button2" }, (UnityAction[])null, (UnityAction)null);
    }

    public void Hide()
    {

    }


}
