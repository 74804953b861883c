/*
 * Internal static hook; Initialize has an empty body, so calling it does nothing.
 */
#pragma warning disable 1591

namespace ModelSupport
{
	internal class RuntimeInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
