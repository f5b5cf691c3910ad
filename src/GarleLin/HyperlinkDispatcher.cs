/*
 * Opens the configured url with Application.OpenURL when OpenUrl is invoked.
 */
using UnityEngine;

namespace GarleLin
{
    public class HyperlinkDispatcher : MonoBehaviour
    {
        [SerializeField] private string url;

        public void OpenUrl()
        {
            Application.OpenURL(url);
        }
    }
}
