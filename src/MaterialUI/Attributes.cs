/*
 * Two Unity property attributes that only store the arguments passed to them, for a property
 * drawer to read as callback names or popup choices.
 */
using UnityEngine;
namespace MaterialUI
{
    public class ObserveAttribute : PropertyAttribute
    {
        public string[] callbackNames;
        public ObserveAttribute(params string[] callbackNames)
        {
            this.callbackNames = callbackNames;
        }
    }

    public class PopupAttribute : PropertyAttribute
    {
        public object[] list;

        public PopupAttribute(params object[] list)
        {
            this.list = list;
        }
    }
}
