namespace GarleLin
{
    using UnityEngine;

    /// <summary>
    /// Empty component that does nothing at runtime.
    /// </summary>
    public class MadMapNode : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
        
        // Update is called once per frame
        void Update()
        {

        }
    }
}
