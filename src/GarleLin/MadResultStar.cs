/*
 * Shows a DoozyUI element for one result star when the current level's boolean profile property
 * named propertyName is true. With isDebug set, debugValue replaces the profile read. The callback
 * overload makes sure the callback runs either after the element's in-animations finish or right
 * away when the star stays hidden.
 */
namespace GarleLin
{
    using DoozyUI;
    using EasyEditor;
    using MadLevelManager;
    using UnityEngine;
    using UnityEngine.Events;

    public class MadResultStar : MonoBehaviour
    {
        [SerializeField]
        private string propertyName;

        [SerializeField]
        private UIElement element;

        [SerializeField]
        private bool isDebug;
        [SerializeField]
        private bool debugValue;

        private void Awake()
        {

        }

        public bool IsShow()
        {
            if (this.isDebug)
            {
                return this.debugValue;
            }

            return MadLevelProfile.GetLevelBoolean(MadLevel.currentLevelName, this.propertyName);
        }

        [Inspector]
        public void Show()
        {
            if (this.IsShow())
            {
                this.element.Show(false);
            }
        }

        public void Show(UnityAction completeCallback)
        {
            if (this.IsShow())
            {
                // Removing before adding keeps a single registration of this callback even when
                // Show is called repeatedly. The listener stays attached after it fires.
                this.element.OnInAnimationsFinish.RemoveListener(completeCallback);
                this.element.OnInAnimationsFinish.AddListener(completeCallback);

                Show();
            }
            else
            {
                // A hidden star still calls the callback at once, so a chain waiting on several
                // stars keeps moving.
                completeCallback.Invoke();
            }
        }
    }
}
