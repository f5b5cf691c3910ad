using UnityEngine;

namespace GarleLin
{
    /// <summary>
    /// The notification a screen holds for its confirmations; CharacterTraining only keeps a reference to it.
    /// </summary>
    public class NotificationShowHide : MonoBehaviour
    {
    }
}
