/*
 * Switches a MaterialUI TabView to a page, either the inspector's pageId or one passed in.
 */
using MaterialUI;
using UnityEngine;

namespace GarleLin
{
    public class TabPageSwitcher : MonoBehaviour
    {
        [SerializeField] private int pageId;
        [SerializeField] private TabView tabView;

        public void Switch()
        { 
            Switch(pageId);
        }

        public void Switch(int pageId)
        {
            tabView.SetPage(pageId);
        }
    }
}
