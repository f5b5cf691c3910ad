/*
 * Moves this transform last among its siblings, either at Start or on call, so it draws above them
 * in UI.
 */
using UnityEngine;

namespace GarleLin
{
    public class LastSiblingSetter : MonoBehaviour
    {
        [SerializeField] private bool setAtStart;
        void Start()
        {
            if (setAtStart)
            {
                SetLastSibling();
            }
        }

        public void SetLastSibling()
        {
            transform.SetAsLastSibling();
        }
    }
}
