/*
 * Carries the code and exception text read from a Python exit record, both kept as strings.
 */
using QUABERIX.Core.Python;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
	public class SystemExitModel
	{
		[PyProperty("code")]
		public string Code { get; set; }

		[PyProperty("exception")]
		public string Exception { get; set; }
	}
}
