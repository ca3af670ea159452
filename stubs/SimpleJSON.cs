// Stand-in for the SimpleJSON library: Upgrades.cs imports its namespace and calls nothing from it.
// A namespace exists in another assembly only through a type, so it holds one empty class.
namespace SimpleJSON
{
	internal class JSONNode
	{
	}
}
