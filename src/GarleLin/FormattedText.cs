using TMPro;
using UnityEngine;

namespace GarleLin
{
    /// <summary>
    /// Writes values into a TMP text through a format string, e.g. "x{0}" or "{0}  {1}".
    /// </summary>
    public class FormattedText : MonoBehaviour
    {
        [SerializeField] private TMP_Text target;
        [SerializeField] private string format = "{0}";

        /// <summary>
        /// The TMP text written to: the assigned one, else the one on this object.
        /// </summary>
        public TMP_Text text
        {
            get
            {
                if (target == null)
                    target = GetComponent<TMP_Text>();
                return target;
            }
        }

        public void SetText(params object[] values)
        {
            text.SetText(string.Format(format, values));
        }
    }
}
