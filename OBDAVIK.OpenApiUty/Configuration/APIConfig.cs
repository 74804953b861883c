namespace OBDAVIK.OpenApiUty.Configuration
{
	using System.Collections.Generic;

	/// <summary>
	/// Represents Open API configuration.
	/// </summary>
	public class APIConfig
	{
		/// <summary>
		/// Initializes new instance of the <see cref="APIConfig"/> class.
		/// </summary>
		/// <param name="key">The identifier of the Open API.</param>
		/// <param name="secret">The secret that belongs to the identifier of the Open API.</param>
		/// <param name="redirectUri">The return address that redirected by the identity provider.</param>
		/// <param name="domain">The domain of the Open API</param>
		/// <param name="scope">The Open API scope's list</param>
		public APIConfig(string key, string secret, string redirectUri, string domain, List<string> scope)
		{
			// Code is not set here, so it stays null until assigned after authentication.
			Key = key;
			Secret = secret;
			RedirectUri = redirectUri;
			Domain = domain;
			Scope = scope;
		}

		/// <summary>
		/// Initialize new instance of the <see cref="APIConfig"/> class based on specified configuration.
		/// </summary>
		/// <param name="config">Configuration that used for initialization new instance of <see cref="APIConfig"/>.</param>
		internal APIConfig(APIConfig config)
		{
			Key = config.Key;
			// Code is copied along with the rest, so a copy made after authentication keeps the
			// retrieved access code.
			Code = config.Code;
			Secret = config.Secret;
			RedirectUri = config.RedirectUri;
			Domain = config.Domain;
			// Only the reference is copied: both instances share one scope list, so adding to or
			// removing from it shows in both.
			Scope = config.Scope;
		}

		/// <summary>
		/// Gets or sets the Open API's domain.
		/// </summary>
		public string Domain { get; private set; }

		/// <summary>
		/// Gets or sets the Open API's identifier.
		/// </summary>
		public string Key { get; private set; }

		/// <summary>
		/// Gets or sets the Open API's secret.
		/// </summary>
		public string Secret { get; private set; }

		/// <summary>
		/// Gets or sets the Open API's redirect URL.
		/// </summary>
		/// <remarks>
		/// Usually fixed URL or the host's URL
		/// </remarks>
		public string RedirectUri { get; private set; }

		/// <summary>
		/// Gets or sets the access code, that just retreived during authentication.
		/// </summary>
		public string Code { get; internal set; }

		/// <summary>
		/// Gets or sets the Open API's scope.
		/// </summary>
		public List<string> Scope { get; private set; }
	}
}
