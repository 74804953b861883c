/*
 * Ranks log severities as integers, where a higher value means a more severe level.
 */
namespace QUABERIX.Engine.BackTesting.IQEngine
{

    public enum LogLevel : int
    {

		CRITICAL = 15,
		ERROR = 14,

		WARNING = 13,
		NOTICE = 12,
		INFO = 11,
		DEBUG = 10,
        TRACE = 9,
        /// <summary>
        /// Zero sits well below TRACE.
        /// </summary>
        NOTSET = 0
	}

} // namespace QUABERIX.Engine.BackTesting.IQEngine 
