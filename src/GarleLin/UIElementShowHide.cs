using UnityEngine;
using DoozyUI;

namespace GarleLin
{
    /// <summary>
    /// Keeps one DoozyUI element shown: setting another element hides the one shown before and shows the new one.
    /// </summary>
    public class UIElementShowHide : MonoBehaviour
    {
        [SerializeField]
        private string elementName;

        [SerializeField]
        private string elementCategory;

        [SerializeField]
        private bool instantAction;

        public void SetElementName(string name, string category)
        {
            if (!string.IsNullOrEmpty(elementName) && (elementName != name || elementCategory != category))
            {
                UIManager.HideUiElement(elementName, elementCategory, instantAction);
            }

            elementName = name;
            elementCategory = category;
            UIManager.ShowUiElement(elementName, elementCategory, instantAction);
        }
    }
}
