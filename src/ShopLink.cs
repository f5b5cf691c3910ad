using SIS;
using TMPro;
using UnityEngine;

/// <summary>
/// Links the shop's buttons to its FSM: the FSM they drive, the colour of a price the funds do not
/// cover, and what the shop button does for the item shown.
/// </summary>
public class ShopLink : MonoBehaviour
{
    public PlayMakerFSM shopFsm;
    public Color insuffFundsColor = Color.red;
    public EquipmentShopButtons.ItemsType currType;

    [SerializeField] private TextMeshProUGUI shopButtonText;
    [SerializeField] private string sellText = "BUY";
    [SerializeField] private string useText = "USE";

    /// <summary>
    /// Shows every row of the shop selected or not as the database holds it.
    /// </summary>
    public void ReInitShop()
    {
        ShopManager shop = ShopManager.GetInstance();
        if (shop == null)
            return;

        foreach (IAPItem item in shop.GetComponentsInChildren<IAPItem>(true))
        {
            item.IsSelected(DBManager.isSelected(item.productId));
        }
    }

    /// <summary>
    /// The shop button sells an item not owned yet and uses (equips) an owned one.
    /// </summary>
    public void SetShopButton(string itemId)
    {
        currType = DBManager.isPurchased(itemId) ? EquipmentShopButtons.ItemsType.USE : EquipmentShopButtons.ItemsType.SELL;

        if (shopButtonText != null)
            shopButtonText.text = currType == EquipmentShopButtons.ItemsType.USE ? useText : sellText;
    }
}
