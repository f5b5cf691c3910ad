/*
 * Mirrors one SIS currency balance into a world variable. The variable's integer value is set from
 * DBManager funds once the tracker finishes initializing, and again after each successful purchase
 * or DBManager data update.
 */
using DarkTonic.CoreGameKit;
using SIS;
using System.Collections;
using UnityEngine;

namespace GarleLin
{
    public class WorldVariableFundLink : MonoBehaviour
    {
        [SerializeField] private string currency;
        [SerializeField] private string worldVariable;
        [SerializeField] private bool syncAtStart;

        private void Start()
        {
            if (syncAtStart)
            {
                StartCoroutine(CoSync());
            }
        }


        private IEnumerator CoSync()
        {
            // Waits one frame at a time until the tracker is ready, so the variable lookup never
            // runs during initialization.
            while (WorldVariableTracker.IsInitializing)
            {
                yield return null;
            }

            UpdateValue();
        }


        private void OnUpdateSync()
        {
            StartCoroutine(CoSync());
        }

        private void OnEnable()
        {
            // Purchases update the value at once, while data updates go through the coroutine's
            // wait.
            IAPManager.purchaseSucceededEvent += UpdateValue;
            DBManager.updatedDataEvent += OnUpdateSync;
        }

        private void OnDisable()
        {
            IAPManager.purchaseSucceededEvent -= UpdateValue;
            DBManager.updatedDataEvent -= OnUpdateSync;
        }

        private void OnDestroy()
        {
            IAPManager.purchaseSucceededEvent -= UpdateValue;
            DBManager.updatedDataEvent -= OnUpdateSync;
        }

        private void UpdateValue()
        {
            UpdateValue(string.Empty);
        }

        /// <summary>
        /// The product id is ignored, and the whole balance is read again.
        /// </summary>
        private void UpdateValue(string productId)
        {
            InGameWorldVariable variable = WorldVariableTracker.GetWorldVariable(worldVariable);
            variable.CurrentIntValue = DBManager.GetFunds(currency);
        }
    }
}
