/// <summary>
/// What the equipment shop's button does for the item shown: sell it (buy) or use it (equip).
/// </summary>
public class EquipmentShopButtons
{
    public enum ItemsType
    {
        SELL,
        USE
    }
}
