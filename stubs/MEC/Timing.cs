// Stand-in for More Effective Coroutines (MEC): the game only opens this namespace.
namespace MEC
{
}
