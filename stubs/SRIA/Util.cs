// Stand-in for frame8's SRIA utilities the game names: the expand/collapse-on-click item part, the demo drawer
// panel (its two toggles), and the namespaces the game's files open.
using UnityEngine;
using UnityEngine.UI;

namespace frame8.ScrollRectItemsAdapter.Util
{
    public class ExpandCollapseOnClick : MonoBehaviour
    {
        public interface ISizeChangesHandler
        {
            bool HandleSizeChangeRequest(RectTransform rt, float newSize);
            void OnExpandedStateChanged(RectTransform rt, bool expanded);
        }

        public ISizeChangesHandler sizeChangesHandler;
        public bool expanded;
        public float nonExpandedSize;
    }
}

namespace frame8.ScrollRectItemsAdapter.Util.Drawer
{
    public class DrawerCommandPanel : MonoBehaviour
    {
        public static DrawerCommandPanel Instance { get; private set; }
        public Toggle freezeItemEndEdgeToggle, freezeContentEndEdgeToggle;
        void Awake() { Instance = this; }
    }
}

namespace frame8.Logic.Misc.Visual.UI.MyScrollRect
{
}

namespace frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter.HandlingDragFromOutside
{
}

namespace frame8.Logic.Misc.Other.Extensions
{
}
