/*
 * Renders a price into a TextMeshPro label, either as a ready-made real-money string or as a
 * virtual cost built from a colored amount and an inline sprite tag. A currency passed to
 * UpdatePriceVirtual is kept, so purchase and data-update events can re-render it and switch to
 * insufficientColor when funds fall below the cost. UpdatePriceReal clears that currency, and
 * after that those events leave the text alone.
 */
using SIS;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GarleLin
{
    /// <summary>
    /// Complex price text.
    /// </summary>
    public class ComplexPriceText : MonoBehaviour
    {

        [SerializeField]
        private TextMeshProUGUI textMesh;
        [SerializeField]
        private string spriteName;
        [SerializeField]
        private Color normalColor;
        [SerializeField]
        private Color insufficientColor;

        [HideInInspector]
        private SIS.IAPCurrency currency;

        [SerializeField]
        private bool isRealCurrency;

        [SerializeField]
        private string prefix;

        [SerializeField]
        private bool isIconFirst;


        private void OnEnable()
        {
            // Each event binds to whichever UpdateValue overload matches its delegate, and both
            // overloads end in UpdatePriceVirtual.
            IAPManager.purchaseSucceededEvent += UpdateValue;
            DBManager.updatedDataEvent += UpdateValue;
        }

        private void OnDisable()
        {
            IAPManager.purchaseSucceededEvent -= UpdateValue;
            DBManager.updatedDataEvent -= UpdateValue;
        }

        private void OnDestroy()
        {
            IAPManager.purchaseSucceededEvent -= UpdateValue;
            DBManager.updatedDataEvent -= UpdateValue;
        }

        public void UpdatePriceVirtual(IAPCurrency currency)
        {
            this.currency = currency;
            UpdatePriceVirtual();
        }

        public void UpdatePriceVirtual()
        {
            // The currency is null before any is set and after UpdatePriceReal, so event-driven
            // refreshes do nothing then.
            if (currency == null)
                return;

            if(!isIconFirst)
            {
                // With prefix "Buy", amount 50 and spriteName "3", this gives Buy
                // <color=#RRGGBB>50</color> <sprite="grid" index=3>; the separating spaces remain
                // even when prefix is empty.
                textMesh.text = prefix + " " + GetAmountString(currency) + " " + GetSpriteCode();
            }
            else
            {
                textMesh.text = GetSpriteCode() + " " + prefix + " " + GetAmountString(currency);
            }

        }

        public void UpdatePriceReal(string price)
        {
            isRealCurrency = true;
            // Clearing the currency stops later events from overwriting the real price with a
            // virtual one.
            currency = null;
            textMesh.text = price;
        }

        /// <summary>
        /// Gets the code for the sprite text mesh, this can be configured in the textmeshpro editor.
        /// </summary>
        /// <returns>The sprite code.</returns>
        protected string GetSpriteCode()
        {
            // spriteName becomes the index inside a TextMeshPro sprite tag, so it has to be a
            // valid index in the sprite asset named grid.
            return "<sprite=\"grid\" index=" + spriteName + ">";
        }

        /// <summary>
        /// Gets the amount string.
        /// </summary>
        /// <returns>The amount string.</returns>
        /// <param name="currency">Currency.</param>
        protected string GetAmountString(IAPCurrency currency)
        {
            // ToHtmlStringRGB returns six hex digits without the leading # that the tag needs, and
            // it drops alpha.
            string colorString = IsInsufficient(currency) == false ? ColorUtility.ToHtmlStringRGB(normalColor) : ColorUtility.ToHtmlStringRGB(insufficientColor);
            return "<color=#" + colorString + ">" + currency.amount + "</color>";
        }

        protected bool IsInsufficient(IAPCurrency currency)
        {
            // Equal cost and funds count as affordable: a cost of 100 with 100 funds keeps
            // normalColor.
            return currency.amount > DBManager.GetFunds(currency.name);
        }

        private void UpdateValue()
        {
            UpdateValue(null);
        }

        private void UpdateValue(string s)
        {
            UpdatePriceVirtual();
        }

    }
}
