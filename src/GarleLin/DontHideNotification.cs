/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using DoozyUI;
using UnityEngine;

namespace GarleLin
{
    public class DontHideNotification : MonoBehaviour
    {
    }
}
