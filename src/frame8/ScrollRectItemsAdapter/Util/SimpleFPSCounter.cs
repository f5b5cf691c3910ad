/*
 * Smooths the frame time on each Update and draws it, along with the FPS derived from it, as an
 * on-screen label.
 */
using UnityEngine;

namespace frame8.ScrollRectItemsAdapter.Util
{
    /// <summary>A basic FPS counter</summary>
	public class SimpleFPSCounter : MonoBehaviour
    {
        float deltaTime = 0.0f;

        void Update()
        {
            // This is an exponential moving average: each frame moves 10% toward the new delta.
            // For example, 0.020 followed by a 0.010 frame gives 0.019.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        }

        void OnGUI()
        {
            int w = Screen.width, h = Screen.height;

            GUIStyle style = new GUIStyle();

            // The label starts 100 px left of center, spans half the width and takes 2% of the
            // height. On a 1920x1080 screen that gives x=860, width 960 and height 21.
            Rect rect = new Rect(w / 2 - 100, 0, w / 2, h * 2 / 100);
            style.alignment = TextAnchor.UpperLeft;
            // The font size scales with screen height, so a 1080 px screen gives 2160/80 = 27.
            style.fontSize = h * 2 / 80;
            style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;
            string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
            GUI.Label(rect, text, style);
        }
    }
}
