using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes the grid's RectTransform height to fit its children for the given cell size and column
/// count.
/// </summary>
public class GridReorganizer : MonoBehaviour {
	public GridLayoutGroup grid;
	public float widthValue;
	public float heightValue;
	public float offset;
	public int columnCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AdjustGrid(){
		grid.cellSize = new Vector2 (widthValue, heightValue);
		RectTransform gridRect = grid.GetComponent<RectTransform> ();
		// The row count is rounded up: 10 children in 4 columns of height 100 gives 300.
		float rows = Mathf.Ceil(grid.transform.childCount/((float)columnCount));
		float sizeDelta = heightValue * rows;
		// Spacing is added once per row gap.
		sizeDelta += (rows - 1) * grid.spacing.y + grid.padding.top + grid.padding.bottom + offset;
		gridRect.sizeDelta = new Vector2 (gridRect.sizeDelta.x, sizeDelta);
	}
}
