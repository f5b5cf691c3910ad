/*
 * Provides a base pull-to-refresh indicator whose visibility is tied to its GameObject's active
 * state. Subclasses can override the virtual hooks for awake, pull progress, refresh and cancel.
 * By default only refresh and cancel do anything, and both of them hide the indicator.
 */
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Util.PullToRefresh
{
    public class PullToRefreshGizmo : MonoBehaviour
    {
        bool _IsShown; public virtual bool IsShown
        {
            get
            {
                return _IsShown;
            }
            set
            {
                _IsShown = value;
                // Setting IsShown activates or deactivates the whole GameObject. The getter
                // returns the last value set, not activeSelf.
                gameObject.SetActive(_IsShown);
            }
        }

        internal virtual void Awake()
        {
        }

        internal virtual void OnPull(float power)
        {
        }

        internal virtual void OnRefreshed(bool autoHide)
        {
            // When autoHide is false, the gizmo stays visible after the refresh.
            if (autoHide)
                IsShown = false;
        }

        internal virtual void OnRefreshCancelled()
        {
            IsShown = false;
        }
    }
}
