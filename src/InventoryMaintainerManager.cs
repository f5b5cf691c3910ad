/*
 * Scene component that shows the shared InventoryMaintainer in the inspector, takes it on Awake
 * and offers a designer button that reloads it from PlayerPrefs.
 */
using Subscription.Internal;
using UnityEngine;
using EasyEditor;

public class InventoryMaintainerManager : SingletonMonoBehaviour<InventoryMaintainerManager>
{
    [Inspector(rendererType = "InlineClassRenderer")]
    public InventoryMaintainer inventory;

    private void Awake()
    {
        inventory = InventoryMaintainer.Instance;
    }
    public void Init()
    {
        
    }
    [Inspector(group = "Game Designer Settings", order = 1)]
    public void ReadFromPrefs()
    {
        inventory.InitializeValues();
    }
}
