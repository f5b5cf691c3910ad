/*
 * A context menu placed over an inventory slot that runs info or equip actions supplied by the
 * caller. Show records the target rect and copies its anchored position. It optionally follows the
 * target each frame, hides and reshows the UI element, raises OnShow and stores both callbacks.
 * Equip and Info run their callback and then Hide, which also stops the follow coroutine.
 */
using System.Collections;
using DoozyUI;
using Gacha;
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
    public class InventoryItemContextMenu : MonoBehaviour
    {
        [SerializeField] private UIElement element;
        [SerializeField] private bool isFollowTarget;
        [SerializeField] private bool closeWindowWhenClickedOutside;

        protected RectTransform target;

        protected UnityAction infoCallback;
        protected UnityAction equipCallback;

        public ShowEvent OnShow;
        [System.Serializable]
        public class ShowEvent: UnityEvent<string> { }

        public void Show(string itemId, RectTransform rect, UnityAction infoCallback = null, UnityAction equipCallback = null)
        {
            target = rect;
            LookAt();

            if (isFollowTarget)
            {
                StartCoroutine(CoFollow());
            }

            if (element != null)
            {
                element.Hide(true);
                element.Show(false);
            }

            if (OnShow != null)
                OnShow.Invoke(itemId);
            
            this.infoCallback    = infoCallback;
            this.equipCallback   = equipCallback;
        }
        
        public void Hide()
        {
            element.Hide(true);
            StopAllCoroutines();
        }

        protected void LookAt()
        {
            var rt = GetComponent<RectTransform>();
            // Copying anchoredPosition lines the menu up with the target only when both share the
            // same parent and anchors.
            rt.anchoredPosition = target.anchoredPosition;
        }

        void Update()
        {
        }

        IEnumerator CoFollow()
        {
            // Loops until Hide calls StopAllCoroutines; deactivating the GameObject also stops it.
            while (true)
            {
                LookAt();
                yield return null;
            }
        }

        public void Equip()
        {
            // The callbacks default to null when Show is given none.
            equipCallback?.Invoke();        
            Hide();
        }

        public void Info()
        {
            infoCallback?.Invoke();
            Hide();
        }

        protected Vector2 GetMainCanvasPosition()
        {
            var self = target;
            var corners = new Vector3[4];
            self.GetWorldCorners(corners);
                    
            // Maps the target's world corners into its root's space and returns the bottom-left
            // one, index 0 in GetWorldCorners order.
            var root = self.transform.root.GetComponent<RectTransform>();
                    
            for (var i = 0; i < corners.Length; i++)
            {
                corners[i] = root.transform.InverseTransformPoint(corners[i]);
            }
                    
            Vector2 bottomLeft = new Vector2(corners[0].x, corners[0].y);

            return bottomLeft;
        }
    }
}
