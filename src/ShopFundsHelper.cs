using SIS;
using UnityEngine;

/// <summary>
/// Pays rewards into the shop's coins fund.
/// </summary>
public class ShopFundsHelper : MonoBehaviour
{
    public void AddFunds(int amount)
    {
        DBManager.IncreaseFunds("coins", amount);
    }
}
