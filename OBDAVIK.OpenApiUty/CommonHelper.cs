using System.Net;

namespace OBDAVIK.OpenApiUty
{
	/// <summary>
	/// 通用辅助
	/// </summary>
	internal static class CommonHelper
	{
		/// <summary>
		/// 初始化 ServicePoint：关闭 100-Continue，启用 TLS1.2
		/// </summary>
		internal static void ServicePointInitializer()
		{
			ServicePointManager.Expect100Continue = false;
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		}
	}
}
