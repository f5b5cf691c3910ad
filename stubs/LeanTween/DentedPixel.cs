// Stand-in for LeanTween (DentedPixel): the game only opens this namespace.
namespace DentedPixel
{
    /// <summary>Only this namespace is named by the game.</summary>
    public static class LeanDummy { }
}
