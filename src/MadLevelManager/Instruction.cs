using UnityEngine;

namespace MadLevelManager {
/**
 * Single instruction shown in level.
 */
public class Instruction : MonoBehaviour {

	/** Instruction text. */
	public string text;
	
	/** Draws the instruction text in a box. */
	private void OnGUI() {
		// GUILayout sizes the box to fit the text.
		GUILayout.Box(text);
	}
}

}
