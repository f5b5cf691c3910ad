// Stand-in for Coffee's UIExtensions: the game only opens this namespace.
namespace Coffee.UIExtensions
{
    /// <summary>Only this namespace is named by the game.</summary>
    public class UIEffect : UnityEngine.MonoBehaviour { }
}
