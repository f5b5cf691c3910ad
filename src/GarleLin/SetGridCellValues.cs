/*
 * Sets a grid layout's cell size and resizes the grid's height to fit its current children. Width
 * is left unchanged, so this should run after the children exist.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.UI;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class SetGridCellValues : FsmStateAction
    {
        [RequiredField]
        public FsmGameObject gridObject;
        public FsmFloat widthValue;
        public FsmFloat heightValue;
        public FsmInt columnCount;

        public override void Reset()
        {
        }

        public override void OnEnter()
        {
            GridLayoutGroup layout = gridObject.Value.GetComponent<GridLayoutGroup>();
            layout.cellSize = new Vector2(widthValue.Value, heightValue.Value);

            RectTransform rt = gridObject.Value.GetComponent<RectTransform>();
            // Rows are rounded up: 7 children in 3 columns gives 3 rows.
            float rows = Mathf.Ceil(gridObject.Value.transform.childCount / (columnCount.Value*1.0f));
            // Example: height 100 across 3 rows gives 300 before spacing and padding.
            float myHeight = heightValue.Value * rows;
            // Adds one vertical spacing per gap between rows, and both paddings.
            myHeight += (rows - 1) * layout.spacing.y + layout.padding.top + layout.padding.bottom;
            // Only the height changes. With spacing 10 and paddings 5, the example ends at 300 +
            // 20 + 10 = 330.
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, myHeight);

            Finish();
        }
    }
}
