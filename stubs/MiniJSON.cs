// Stand-in for the MiniJSON library: the game's files import its namespace and call none of it.
// A namespace with no type does not reach another assembly, so it holds one empty internal class.
namespace MiniJSON
{
	internal static class Json
	{
	}
}
