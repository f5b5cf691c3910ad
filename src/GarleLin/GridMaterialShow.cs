/*
 * Reveals the UIElements under a GridLayoutGroup one anti-diagonal at a time, starting from the
 * first cell. Init sizes a matrix from the grid's fixed column or row constraint and its child
 * count, and places one element per child. It then groups cells whose two indices share the same
 * sum into slices. A coroutine shows each slice in turn, waits delayPerSlice after each, and
 * finally raises OnShowCompleted. Hide hides every element at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DoozyUI;

namespace GarleLin
{
    public class GridMaterialShow : MonoBehaviour
    {
        [SerializeField]
        private GridLayoutGroup grid;

        [SerializeField]
        private float delayPerSlice = 0.2f;

        public UnityEvent OnShowCompleted;

        public void Init()
        {
            int col = 0;
            int row = 0;

            UIElement[,] mat = null;
            List<UIElement> allElements = GetElementList(grid.transform);

            List<List<UIElement>> slices = new List<List<UIElement>>();

            if (grid.constraint == GridLayoutGroup.Constraint.FixedColumnCount)
            {
                col = grid.constraintCount;
                row = grid.transform.childCount / col;
                // This rounds up: 7 children in 3 columns give 2 full rows plus 1 for the
                // remainder, so 3 rows.
                row = grid.transform.childCount % col <= 0 ? row : row + 1;

                mat = CreateMatrixCol(allElements, col, row);
            }

            // With a flexible constraint neither branch runs, so mat stays null and col and row
            // stay 0. GetSlices then returns no slices, and OnShowCompleted fires after one frame.
            if(grid.constraint == GridLayoutGroup.Constraint.FixedRowCount)
            {
                row = grid.constraintCount;
                col = grid.transform.childCount / row;
                col = grid.transform.childCount % row <= 0 ? col : col + 1;

                mat = CreateMatrixRow(allElements, col, row);
            }
            slices = GetSlices(mat, col, row);
            StartCoroutine(CoShow(slices));
        }

        public void Hide()
        {
            List<UIElement> allElements = GetElementList(grid.transform);
            foreach(var element in allElements)
            {
                element.Hide(true);
            }
        }

        protected List<UIElement> GetElementList(Transform parent)
        {
            List<UIElement> allElements = new List<UIElement>();

            int childs = parent.childCount;

            for (int i = 0; i < childs; i++)
            {
                // Takes the first UIElement on each direct child or its descendants; a child
                // without one adds a null entry.
                allElements.Add(parent.GetChild(i).GetComponentInChildren<UIElement>());
            }

            return allElements;
        }

        protected List<List<UIElement>> GetSlices(UIElement[,] elements, int m, int n)
        {
            List<List<UIElement>> slices = new List<List<UIElement>>();

            // An m by n matrix has m + n - 1 diagonals, and each one holds the cells whose first
            // index is i and second index is line - i.
            for (int line = 0; line < (m + n - 1); line++)
            {
                slices.Add(new List<UIElement>());
                int first = (line >= n) ? line - n + 1 : 0;
                int last = (line >= m) ? line - m + 1 : 0;

                for (int i = line - last; i >= first; i--)
                {
                    // Cells left empty by a partly filled last row or column are skipped, so a
                    // slice can be short or even empty.
                    if (elements[i, (line - i)] == null)
                        continue;

                    slices[line].Add(elements[i, (line - i)]);
                }

            }

            return slices;
        }

        protected UIElement[,] CreateMatrixCol(List<UIElement> elements, int col, int row)
        {
            UIElement[,] matrix = new UIElement[col, row];

            /* populate matrix with elements */
            int x = 0;
            int y = 0;

            for(int i = 0; i < elements.Count; i++)
            {
                // Fills along the first index: children 0, 1 and 2 of a 3-column grid go to (0,0),
                // (1,0) and (2,0), and then the next row starts.
                matrix[x++, y] = elements[i];
                if (x == col)
                {
                    x = 0;
                    y++;
                }
            }

            return matrix;
        }

        protected UIElement[,] CreateMatrixRow(List<UIElement> elements, int col, int row)
        {
            UIElement[,] matrix = new UIElement[col, row];

            /* populate matrix with elements */
            int x = 0;
            int y = 0;

            for (int i = 0; i < elements.Count; i++)
            {
                // Fills along the second index first, so consecutive children run down one column
                // before moving to the next.
                matrix[x, y++] = elements[i];
                if (y == row)
                {
                    y = 0;
                    x++;
                }
            }

            return matrix;
        }

        IEnumerator CoShow(List<List<UIElement>> slices)
        {
            // Waits one frame before showing the first slice.
            yield return null;
            for (int i = 0; i < slices.Count; i++)
            {
                List<UIElement> slice = slices[i];

                foreach(var element in slice)
                {
                    element.Show(false);
                }
                // The wait also follows the last slice, even an empty one, so 5 slices at 0.2
                // seconds take 1 second before OnShowCompleted.
                yield return new WaitForSeconds(delayPerSlice);
            }

            if(OnShowCompleted != null)
            {
                OnShowCompleted.Invoke();
            }
        }
    }
}
