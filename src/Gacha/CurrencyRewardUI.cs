/*
 * Shows a currency reward and applies it to the stored funds. With isAnimate off, Repaint adds the
 * amount at once, writes it through SetFunds and fires OnFinished. With it on, Repaint only stores
 * the id and amount. StartAnimation then passes the current and target totals to
 * OnIncreaseCurrencyEvent, and SetFunds and Finish are left for outside callers.
 */
using System;
using plyGame;
using plyGame.Data;
using plyGame.UI;
using SIS;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class CurrencyRewardUI : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI currentAmountText;
        [SerializeField] private GarleLin.FormattedText amountText;

        protected string currencyId;
        protected int amount;
        
        [Serializable]
        public class IncreaseCurrencyEvent : UnityEvent<int, int> { }
        public IncreaseCurrencyEvent OnIncreaseCurrencyEvent;

        public UnityEvent OnFinished;
        [SerializeField] private bool isAnimate = true;
        
        public void Repaint(string currencyId, int amount)
        {
            var currentAmount = DBManager.GetFunds(currencyId);
            if (!isAnimate)
            {
                currentAmount += amount;
                this.currencyId = currencyId;
                SetFunds(currentAmount);
            }
            else
            {
                this.currencyId = currencyId;
                this.amount = amount;
            }

            if (currentAmountText != null)
            {
                // In animated mode this shows the funds before the reward, e.g. 120 while the
                // amount label shows 30.
                currentAmountText.SetText(currentAmount.ToString());
            }

            if (amountText != null)
            {
                amountText.SetText(amount.ToString());
            }

            if (!isAnimate)
            {
                Finish();
            }
        }

        public void StartAnimation()
        {
            var current = DBManager.GetFunds(currencyId);
            // Funds are read again here rather than at Repaint; with 120 stored and an amount of
            // 30 the event gets (120, 150).
            OnIncreaseCurrencyEvent?.Invoke(current, current + amount);
        }

        public void SetFunds(int value)
        {
            DBManager.SetFunds(currencyId, value);
            
            if (currentAmountText != null)
            {
                currentAmountText.SetText(value.ToString());
            }
        }

        public void Finish()
        {
            OnFinished?.Invoke();
        }
    }
}
