/*
 * Internal class whose static constructor, Initialize method and instance constructor have empty
 * bodies, plus a static flag.
 */
namespace Protection
{
	internal class AssemblyGuard
	{
		static AssemblyGuard()
		{
		}

		internal static void Initialize()
		{
		}

		public AssemblyGuard()
		{
		}

		private static bool initialized;
	}
}
