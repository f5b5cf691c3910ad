/*
 * Adds inspector buttons that pass save and load requests to a serialized PlayerPrefs collection
 * saver-loader, which must be assigned first.
 */
using Devdog.InventoryPro;
using UnityEngine;

public class CollectionSaveLoadDemo : MonoBehaviour
{
    [SerializeField]
	private PlayerPrefsCollectionSaverLoader saveLoader;

    void Start()
    {
    }

    void Update()
    {
    }

	[EasyEditor.Inspector]
	public void Save(){
		this.saveLoader.Save ();
	}

	[EasyEditor.Inspector]
	public void Load(){
		this.saveLoader.Load ();
	}
}
