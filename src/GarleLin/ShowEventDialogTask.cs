/*
 * A NodeCanvas action that shows a DoozyUI notification with the given title, message and icon,
 * stores it in the saveTo blackboard variable and ends successfully at once.
 */
using DoozyUI;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace GarleLin
{
    public class ShowEventDialogTask : ActionTask
    {
        public BBParameter<string> name;
        public BBParameter<string> title;
        public BBParameter<string> message;
        public BBParameter<Sprite> icon;
        public BBParameter<UINotification> saveTo;

        protected override void OnExecute()
        {
            UINotification notification = UIManager.ShowNotification(name.value,
                -1, false, title.value,message.value, icon.value);
            saveTo.value = notification;
            // The action ends without waiting for the notification to close.
            EndAction(true);
        }
    }
}
