namespace OBDAVIK.OpenApiUty
{
	/// <summary>
	/// 字符串表：按编号取回 OBDAVIK.OpenApiUty.cs 中用到的字符串
	/// </summary>
	internal static class StringTable
	{
		internal static string GetString(int id)
		{
			switch (id)
			{
				case 2032: return "{0}={1}&";
				case 2052: return "{0}?{1}";
				case 2070: return "https";
				case 2084: return "POST";
				case 2096: return "application/x-www-form-urlencoded";
				case 2166: return "authorization_code";
				case 596: return "password";
				case 2206: return "client_credentials";
				case 2246: return "refresh_token";
				case 2276: return "implicit";
				case 2296: return "Url: ";
				case 2314: return "\r\n";
				case 2322: return "Headers:\r\n";
				case 2348: return "  {0}: {1}\r\n";
				case 2374: return "Parameters:\r\n";
				default: return string.Empty;
			}
		}
	}
}
