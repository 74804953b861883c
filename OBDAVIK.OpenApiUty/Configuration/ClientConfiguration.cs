namespace OBDAVIK.OpenApiUty.Configuration
{
	using System;
	using OBDAVIK.OpenApiUty.Extensions;
	using OBDAVIK.OpenApiUty.Type;

	/// <summary>
	/// Represents client application configuration.
	/// </summary>
	public class ClientConfiguration : IClientConfiguration
	{
		/// <summary>
		/// Initialize new instance of <see cref="ClientConfiguration"/> class.
		/// </summary>
		public ClientConfiguration(string domain, string key, string secret, GrantType type, string scope, string redirectUri)
		{
			Domain = domain;
			Key = key;
			Secret = secret;
			GrantType = type;
			Scope = scope;
			RedirectUri = redirectUri;
		}

		/// <summary>
		/// Gets client's type name.
		/// </summary>
		public string ClientTypeName
		{
			// The same fixed name for every instance, whatever values were passed in.
			get { return @"WinForms"; }
		}

		/// <summary>
		/// Client domain.
		/// </summary>
		public string Domain { get; private set; }

		/// <summary>
		/// Client secret.
		/// </summary>
		public string Secret { get; private set; }

		/// <summary>
		/// Client Key.
		/// </summary>
		public string Key { get; private set; }

		/// <summary>
		/// Grant token type.
		/// </summary>
		public GrantType GrantType { get; private set; }

		/// <summary>
		/// Client scope.
		/// </summary>
		public string Scope { get; private set; }

		/// <summary>
		/// Redirect URI.
		/// </summary>
		public string RedirectUri { get; private set; }

		/// <summary>
		/// Gets the basic access authorization for current client.
		/// </summary>
		/// <returns>Basic access authorization</returns>
		public string GetBasicAuthorization()
		{
			// Key and Secret are joined with a colon, UTF-8 encoded and Base64 encoded. For
			// example, Key "a" and Secret "b" give "a:b", which becomes "Basic YTpi".
			return @"Basic {0}".Fill(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(@"{0}:{1}".Fill(Key, Secret))));
		}
	}
}
