/*
 * Exposes setters for the sibling LayoutElement's minimum and preferred sizes, suited to UI event
 * hookups, and a call that unsets all four. The LayoutElement is fetched in Awake, so a setter
 * called before Awake runs finds the field still null.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LayoutElement))]
public class PreferredSizeSetter : MonoBehaviour
{
    private LayoutElement layoutElement = null;

    private void Awake()
    {
        layoutElement = GetComponent<LayoutElement>();
    }

    public void SetMinWidth(float width)
    {
        layoutElement.minWidth = width;
    }

    public void SetMinHeight(float height)
    {
        layoutElement.minHeight = height;
    }

    public void SetPreferredWidth(float width)
    {
        layoutElement.preferredWidth = width;
    }

    public void SetPreferredHeight(float height)
    {
        layoutElement.preferredHeight = height;
    }

    /// <summary>
    /// -1 (unused) on all four sizes, so the layout system sizes the element from its content again.
    /// </summary>
    public void ClearSize()
    {
        layoutElement.preferredWidth = -1;
        layoutElement.preferredHeight = -1;
        layoutElement.minHeight = -1;
        layoutElement.minWidth = -1;
    }
}
