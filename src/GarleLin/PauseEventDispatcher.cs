/*
 * Component methods, suitable as UnityEvent targets, that broadcast the "GAME_PAUSE" and
 * "GAME_UNPAUSE" dispatcher messages.
 */
using UnityEngine;
using com.ootii.Messages;

namespace GarleLin
{
    public class PauseEventDispatcher : MonoBehaviour
    {
        public void Pause()
        {
            MessageDispatcher.SendMessage("GAME_PAUSE");
        }
        public void Unpause()
        {
            MessageDispatcher.SendMessage("GAME_UNPAUSE");
        }
    }
}
