// Stand-in for Windows.Foundation.Metadata (WinRT API information): looks the type up among the loaded assemblies.
using System;

namespace Windows.Foundation.Metadata
{
	public static class ApiInformation
	{
		public static bool IsPropertyPresent(string typeName, string propertyName)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(typeName, false);
				if (type != null)
					return type.GetProperty(propertyName) != null;
			}
			return false;
		}
	}
}
