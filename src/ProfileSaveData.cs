/*
 * Serializable bundle whose properties read and write game state directly in their getters and
 * setters, under one-letter JSON keys. Serializing the object therefore pulls from PlayerPrefs,
 * inventory data and MadLevel progress, and deserializing pushes values back into them.
 */
using UnityEngine;
using MadLevelManager;
using Subscription.Serialization.JsonFx;

[System.Serializable]
public class ProfileSaveData {

	[JsonName("d")]
	public string DevDogInventory {
		get {
			string result = PlayerPrefs.GetString(string.Empty,string.Empty);
			return result;
		}

		set { 
			PlayerPrefs.SetString (string.Empty, value);
		}
	}

	[JsonName("i")]
	public string Inventory {
		get { 
			string json = JsonWriter.Serialize(new GarleLin.InventoryData());
			return json;
		}
		
		set { 
			JsonReader.Deserialize<GarleLin.InventoryData>(value);
		}
	}

	[JsonName("p")]
	public string Progress {
		get {
			// Progress round-trips through MadLevelProfile's string form of the level profile.
			return MadLevelProfile.SaveProfileToString();
		}
		
		set {
			MadLevelProfile.LoadProfileFromString(value);
		}
	}

}
