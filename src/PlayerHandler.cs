using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHandler : MonoBehaviour {

    public GameObject arm, player;

	// Use this for initialization
	void Start () {
		// The branch is empty, so the position check has no effect.
		if(player.transform.position.y >= 2){

		}
	}
	
    /// <summary>
    /// Each tap restarts the timer, so the arm stays out 0.3 seconds after the latest tap.
    /// </summary>
    public void OnTapAttack(){
        StopAllCoroutines();
        arm.SetActive(true);
        StartCoroutine(EnableDisableWeapon());
    }

    /// <summary>
    /// Keeps the weapon arm active for 0.3 seconds of scaled game time.
    /// </summary>
    public IEnumerator EnableDisableWeapon(){
        yield return new WaitForSeconds(.3f);
        arm.SetActive(false);
    }
}
