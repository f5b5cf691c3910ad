/*
 * Fills a text field by formatting messageFormat with the product's title as {0} and its first
 * virtual price amount as {1}.
 */
using UnityEngine;
using SIS;
using UnityEngine.Serialization;
using TMPro;


namespace GarleLin
{
    public class ItemPurchaseMessage : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;
        [SerializeField]
        private string messageFormat;

        public void Init(string productId)
        {
            IAPObject iapObject = IAPManager.GetIAPObject(productId);
            string message = string.Format(messageFormat, iapObject.title, iapObject.virtualPrice[0].amount );
            textMesh.text = message;
        }
    }
}
