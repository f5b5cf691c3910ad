// Stand-in for Coffee's UIExtensions: the game only opens this namespace.
namespace Coffee.UIExtensions
{
}
