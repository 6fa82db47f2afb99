// Stand-in for the outside library's namespace DebuggingClientServerShared. ConfigurationForm
// names it in a using directive and calls nothing of it; a namespace exists in an assembly only
// through a type, so it holds one empty internal class.
namespace DebuggingClientServerShared
{
	internal static class NamespacePlaceholder
	{
	}
}
