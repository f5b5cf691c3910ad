/*
 * Shows the store description of the product with the given id in a TextMeshPro label.
 */
using UnityEngine;
using TMPro;
using SIS;

namespace GarleLin
{
    public class ItemPreviewDescription : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;

        public void UpdateText(string productId)
        {
            textMesh.text = IAPManager.GetInstance().IAPObjects[productId].description;
        }
    }
}
