/*
 * Shows a list of DoozyUI elements one after another: each element's show-finished event shows the
 * next element, and the last one raises OnCascadeComplete. CascadeIn rewires those listeners and
 * then shows the first element. Populate fills the stored list from the target's children, and
 * Show displays only the first element.
 */
using System.Collections.Generic;
using Coffee.UIExtensions;
using DoozyUI;
using EasyEditor;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin
{
    public class ListCascadeInMotion : MonoBehaviour
    {
        public UnityEvent OnCascadeComplete;

        [SerializeField] private List<GameObject> elements;
        [SerializeField] private GameObject target;

        /// <summary>
        /// The parameter shadows the elements field, so the stored list is used only through the
        /// parameterless overload.
        /// </summary>
        public void CascadeIn(List<GameObject> elements)
        {
            // An empty list completes at once without showing anything.
            if (elements.Count == 0)
            {
                OnCascadeComplete?.Invoke();
                return;
            }
            
            // The loop stops one short of the end because each pass links element i to element i +
            // 1; three elements give the links 0 to 1 and 1 to 2.
            for (int i = 0; i < elements.Count - 1; i++)
            {
                GetUIElement(elements[i])
                    .OnInAnimationsFinish.RemoveAllListeners();
                
                // Copied into a local so the lambda captures this element and not the changing
                // loop index.
                var nextElement = elements[i + 1];
                GetUIElement(elements[i])
                    .OnInAnimationsFinish.AddListener(() => { GetUIElement(nextElement).Show(false); });
            }

            // The last element's listeners are cleared too, so a repeated cascade completes once.
            GetUIElement(elements[elements.Count - 1])
                .OnInAnimationsFinish.RemoveAllListeners();
            GetUIElement(elements[elements.Count - 1]).
                OnInAnimationsFinish.AddListener(() => { OnCascadeComplete?.Invoke(); });

            GetUIElement(elements[0]).Show(false);
        }

        [Inspector]
        public void CascadeIn()
        {
            CascadeIn(elements);
        }

        [Inspector]
        public void Show()
        {
            GetUIElement(elements[0]).Show(false);
        }

        [Inspector]
        public void Populate()
        {
            elements.Clear();

            // Only the direct children of target, in order; each finds its UIElement below itself.
            var transform = target.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                elements.Add(transform.GetChild(i).gameObject);
            }
        }

        protected UIElement GetUIElement(GameObject go)
        {
            return go.GetComponentInChildren<UIElement>();
        }
    }
}
