/*
 * Holds a log entry read from the Python fields level and msg, and turns it into a LogMessage.
 */
using QUABERIX.Core.Python;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
	public class LogModel : IMessageProvider
	{
		[PyProperty("level")]
		public LogLevel Level { get; set; }

		[PyProperty("msg")]
		public string Message { get; set; }

		public IMessage GetMessage()
		{
			// The text is the level's enum name, then " : ", then the message.
			return new LogMessage()
			{
				Message = $"{this.Level.ToString()} : {this.Message}"
			};
		}
	}
}
