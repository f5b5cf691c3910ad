using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Counter script for item count and image to be set
/// </summary>
public class ItemCounter : MonoBehaviour {

    public Text counterText;
    public Text labelText;
    public TextMeshProUGUI counterTextMesh;
    public TextMeshProUGUI labelTextMesh;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Update counter to given value
    /// </summary>
    /// <param name="newValue"></param>
    public void UpdateCounter (int newValue)
    {
        if(counterText != null)
        {
            counterText.text = newValue + "";
        }

        if (counterTextMesh != null)
        {
            counterTextMesh.text = newValue + "";
        }
    }

    /// <summary>
    /// Used for show and hide
    /// </summary>
    /// <param name="shouldShow"></param>
    public void SetElementsActive(bool shouldShow)
    {
        if(counterText != null)
        {
            counterText.gameObject.SetActive(shouldShow);
        }

        if(counterTextMesh != null)
        {
            counterTextMesh.gameObject.SetActive(shouldShow);
        }

        if(labelText != null)
        {
            labelText.gameObject.SetActive(shouldShow);
        }

        if (labelTextMesh != null)
        {
            labelTextMesh.gameObject.SetActive(shouldShow); 
        }
    }
}
