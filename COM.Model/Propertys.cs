/*
 * Shared string constants used as flags, both set to "1".
 */
namespace COM.Model
{
	public class Propertys
	{
		public const string CLIENT_ACCESS_FLG = "1";
        public const string SESSION_VALID_FLG = "1";
	}
}
