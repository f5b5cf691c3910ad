/*
 * An icon property that shows and hides the UIElement on its own GameObject, passing false to Show
 * and true to Hide.
 */
using DoozyUI;
using MadLevelManager;
using PathologicalGames;
using UnityEngine;

namespace GarleLin {
    public class MapIconCanvasProperty : MapIconProperty {
        public override void Show()
        {
            GetComponent<UIElement>().Show(false);
        }

        public override void Hide()
        {
            GetComponent<UIElement>().Hide(true);
        }
    }
}
