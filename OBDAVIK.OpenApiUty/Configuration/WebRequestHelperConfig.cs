namespace OBDAVIK.OpenApiUty.Configuration
{
	/// <summary>
	/// Represents configuration to request helper - it is based on Grant Client.
	/// </summary>
	public class WebRequestHelperConfig : APIConfig
	{
		/// <summary>
		/// Initialize new instance of the <see cref="WebRequestHelperConfig"/> class based on specified configuration.
		/// </summary>
		/// <param name="config">Configuration that used for initialization new instance of <see cref="WebRequestHelperConfig"/>.</param>
		public WebRequestHelperConfig(APIConfig config)
			: base(config)
		{
			// Starts as an empty string rather than null, so it can be read before any token has
			// been obtained.
			AccessToken = string.Empty;
		}

		/// <summary>
		/// Gets or sets the access token.
		/// </summary>
		public string AccessToken { get; set; }
	}
}
