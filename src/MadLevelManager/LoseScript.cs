using UnityEngine;

namespace MadLevelManager {
public class LoseScript : MonoBehaviour {

	// Test lose action. Click to lose the level, and redirect back to the level
	// selection scene.
	private void OnMouseDown() {
		Debug.Log("Level lost", this);
		// The name must match a level configured under "Level Select".
		MadLevel.LoadLevelByName("Level Select");
	}

	private void OnGUI() {
        // Needs a camera tagged MainCamera.
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        // Screen y runs up from the bottom, GUI y down from the top.
        GUI.Label(new Rect(pos.x - 50, Screen.height - pos.y + 100, 100, 50), "Lose");
    }
}

}
