/*
 * Declares a MonoBehaviour named GetLevelPurchasePrice whose Start and Update bodies are empty.
 */
using UnityEngine;

public class GetLevelPurchasePrice : MonoBehaviour {

	private void Start () {
	
	}
	
	private void Update () {
	
	}
}
