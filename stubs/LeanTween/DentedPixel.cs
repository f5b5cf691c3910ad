// Stand-in for LeanTween (DentedPixel): the game only opens this namespace.
namespace DentedPixel
{
}
