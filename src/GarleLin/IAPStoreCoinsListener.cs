/*
 * Credits consumable purchases as coins. The amount written in the product description is added to
 * the "coins" funds entry, and a DoozyUI notification shows it. The handlers are attached to the
 * IAPManager purchase and inventory events only while the component is enabled. ShowSuccess and
 * Convert carry the Inspector attribute: ShowSuccess shows the notification with the raw format
 * string, and Convert logs the digit split of a fixed sample.
 */
using UnityEngine;
using SIS;
using EasyEditor;
using DoozyUI;
using System.Text.RegularExpressions;
using UnityEngine.Events;


namespace GarleLin
{
    public class IAPStoreCoinsListener : MonoBehaviour
    {
        [SerializeField]
        private string successNotificationName;

        [SerializeField]
        private string failedNotificationName;

        [SerializeField]
        private string successMessageTitle;

        [SerializeField]
        private string successMessageFormat;

        [SerializeField]
        private string failedMessage;

        private void OnEnable()
        {
            IAPManager.inventoryRequestFailedEvent += HandleFailedInventory;
            IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent += HandleFailedPurchase;
        }

        private void OnDisable()
        {
            IAPManager.inventoryRequestFailedEvent -= HandleFailedInventory;
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        }

        private void OnDestroy()
        {
            IAPManager.inventoryRequestFailedEvent -= HandleFailedInventory;
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
        }


        [Inspector]
        public void Convert()
        {
            string stringWithIntegerAndStrings = "1000 coins";

            // Convert logs " coins" and then "1000": the first pattern deletes digits, and the
            // second deletes everything else.
            string stringWithOnlyStrings = Regex.Replace(stringWithIntegerAndStrings, @"\d", string.Empty);

            string strIntOnly = Regex.Replace(stringWithIntegerAndStrings, @"\D", string.Empty);

            Debug.Log(stringWithOnlyStrings);

            Debug.Log(strIntOnly);
        }

        /// <summary>
        /// Handles the successful purchase.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public void HandleSuccessfulPurchase(string id)
        {
            if(IAPManager.isDebug)
                Debug.Log("HandleSuccessfulPurchase: " + id);

            IAPObject productInfo = IAPManager.GetIAPObject(id);
            // Non-consumable products return here without changing funds.
            if (productInfo.type != IAPType.consumable)
                return;

            string strCutDesc = productInfo.description;

            string strWithOnlyStrings = Regex.Replace(strCutDesc, @"\d", string.Empty);

            // Every digit in the description is kept and joined in order, so "Pack of 500 coins"
            // yields 500. A description with no digits leaves an empty string, and int.Parse then
            // throws a FormatException.
            string strIntOnly = Regex.Replace(strCutDesc, @"\D", string.Empty);

            int amtMod = int.Parse(strIntOnly);

            // The funds entry is read and written under the lower-case name "coins".
            int funds = DBManager.GetFunds("coins");
            /* set the bank account with the amount in 'coins' */
            DBManager.SetFunds("coins", funds + amtMod);

            // successMessageFormat receives the credited amount as {0}.
            ShowMessage(string.Format(successMessageFormat, amtMod.ToString()));
        }

        [Inspector]
        private void ShowSuccess()
        {
            // successMessageFormat is passed unformatted, so any {0} placeholder appears
            // literally.
            UIManager.ShowNotification(successNotificationName, -1,
                        false,
                        successMessageTitle, successMessageFormat,
                        null, new string[] { "Ok" },
                        new UnityAction[]
                        {
                            () =>
                            {

                            }
                        });
        }

        /// <summary>
        /// The single "Ok" button is paired with an empty action.
        /// </summary>
        private void ShowMessage(string text)
        {
            UIManager.ShowNotification(successNotificationName, -1,
                        false,
                        successMessageTitle, text,
                        null, new string[] { "Ok" },
                        new UnityAction[]
                        {
                            () =>
                            {

                            }
                        });
        }

        private void ShowError(string text)
        {
            // Uses the success notification name, with an empty title.
            UIManager.ShowNotification(successNotificationName, -1,
                        false,
                        string.Empty, text,
                        null, new string[] { "Ok" },
                        new UnityAction[]
                        {
                            () =>
                            {

                            }
                        });
        }

        private void HandleFailedInventory(string error)
        {
            
        }

        private void HandleFailedPurchase(string error)
        {
            
        }
    }
}
