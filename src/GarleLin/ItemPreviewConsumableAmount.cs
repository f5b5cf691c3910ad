/*
 * Shows the player-data count stored for a product id through formatText, where {0} receives the
 * count.
 */
using UnityEngine;
using TMPro;
using SIS;

namespace GarleLin
{
    public class ItemPreviewConsumableAmount : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI textMesh;

        [SerializeField]
        private string formatText;

        public void UpdateText(string productId)
        {
            int amt = DBManager.GetPlayerData(productId).AsInt;
            textMesh.text = string.Format(formatText, amt.ToString());
        }
    }
}
