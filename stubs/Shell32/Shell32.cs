// Stand-in for Shell32 (Windows shell automation): the project only imports the namespace, so it holds nothing callable.
namespace Shell32
{
	internal static class NamespaceMarker
	{
	}
}
