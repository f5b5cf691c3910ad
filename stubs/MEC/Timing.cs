// Stand-in for More Effective Coroutines (MEC): the game only opens this namespace.
namespace MEC
{
    /// <summary>Only this namespace is named by the game.</summary>
    public class Timing : UnityEngine.MonoBehaviour { }
}
