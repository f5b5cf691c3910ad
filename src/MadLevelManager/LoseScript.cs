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
        GUI.Label(new Rect(pos.x - 50, pos.y + 100, 100, 50), "Lose");
    }
}

}
