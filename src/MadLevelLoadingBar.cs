using UnityEngine;
using MadLevelManager;

/** Loading indicator. */
public class MadLevelLoadingBar : MonoBehaviour {

	/** Loading screen behaviour associated with this loading bar. */
    private MadLevelLoadingScreen loadingScreen;
    
    /** Attached sprite for performing animations. */
    private MadSprite bar;
    
    /** Initialize behaviour. */
    private void Start() {
        // Requires a MadLevelLoadingScreen in the scene and a MadSprite on this object.
        loadingScreen = FindObjectOfType(typeof(MadLevelLoadingScreen)) as MadLevelLoadingScreen;
        bar = GetComponent<MadSprite>();
    }
    
    /** Called every frame. */
    private void Update() {
        // Copies progress every frame, so the fill follows loading without events.
        bar.fillValue = loadingScreen.progress;
    }
}
