using UnityEngine;
using UnityEngine.EventSystems;

public class DragCorrecter : MonoBehaviour
{
    /// <summary>
    /// The drag threshold scales with screen density, for example 6 * 440 / 220 = 12 pixels at 440
    /// dpi.
    /// </summary>
    int dragTH;
    int baseTH = 6;
    int basePPI = 220;

    // Start is called before the first frame update
    void Start()
    {
        //計算値を求める
        dragTH = baseTH * (int)Screen.dpi / basePPI;

        EventSystem evSys = GetComponent<EventSystem>();
        if (evSys)
        {
            evSys.pixelDragThreshold = dragTH;
        }
    }
}
