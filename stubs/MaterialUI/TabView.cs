// Stand-in for MaterialUI's TabView (beside the game's copy of MaterialUI/Attributes.cs): keeps the page shown,
// activating only that page's object when the host gave the pages.
using UnityEngine;

namespace MaterialUI
{
    public class TabView : MonoBehaviour
    {
        public GameObject[] pages = new GameObject[0];
        public int currentPage { get; private set; }

        public void SetPage(int index)
        {
            currentPage = index;
            for (int i = 0; i < pages.Length; i++) if (pages[i] != null) pages[i].SetActive(i == index);
        }
    }
}
