/*
 * Abstract OAuth2 client that keeps one token state (access token, refresh token, token type,
 * expiry and grant type) shared by every call. GetToken takes the grant type from configuration,
 * fetches an authorization code when needed, and posts to the subclass's token endpoint. The reply
 * is parsed as JSON into that state. GetCurrentToken returns the cached token while it is
 * unexpired, and otherwise refreshes it with a refresh token. Excute attaches the resulting
 * Authorization header, creates the request and copies headers and parameters through the
 * overridable BeforeExcute hook.
 */
using OBDAVIK.OpenApiUty.Auth;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Extensions;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using Method = OBDAVIK.OpenApiUty.Type.Method;

namespace OBDAVIK.OpenApiUty.Client
{
    public abstract class OAuth2Client : IClient
    {
        #region Fields

        private readonly IRequestFactory _factory;

        #endregion


        #region Constructors

        /// <summary>
        /// When client is given, its whole token state, including the private GrantType, is copied,
        /// so the new client can continue that session.
        /// </summary>
        protected OAuth2Client(IRequestFactory factory, IClientConfiguration configuration, OAuth2Client client = null)
        {
            _factory = factory;
            Configuration = configuration;

            if (client != null)
            {
                AccessToken = client.AccessToken;
                RefreshToken = client.RefreshToken;
                TokenType = client.TokenType;
                ExpiresAt = client.ExpiresAt;
                GrantType = client.GrantType;
            }
        }

        #endregion


        #region Properties

        public abstract IAuth AuthProvider { get; }

        public IClientConfiguration Configuration { get; }

        public abstract string Name { get; }

        /// <summary>
        /// Access token
        /// </summary>
        public string AccessToken { get; private set; }

        public string RefreshToken { get; private set; }

        public string TokenType { get; private set;}

        public DateTime ExpiresAt { get; private set; }

        private GrantType GrantType { get; set; }

        /// <summary>
        /// Reading this calls GetCurrentToken, so it may send a refresh request or throw when no
        /// usable token exists.
        /// </summary>
        public virtual string Authorization => "{0} {1}".Fill(TokenType, GetCurrentToken());

        protected abstract Endpoint AuthCodeServiceEndpoint { get; }

        protected abstract Endpoint AccessTokenServiceEndpoint { get; }

        #endregion


        #region Methods

        public virtual string GetLoginLinkUri(string state = null)
        {

            // GrantType is set only by GetToken, GetCurrentToken or the copying constructor, so
            // call GetToken before relying on this link.
            switch (GrantType)
            {
                case GrantType g when g == GrantType.AuthorizationCode:

                    var request = _factory.CreateRequest(AuthCodeServiceEndpoint, Method.GET)
                        .AddParameters("response_type", "code")
                        .AddParameters("client_id", Configuration.Key)
                        .AddParameters("redirect_uri", Configuration.RedirectUri);

                    if (!Configuration.Scope.IsEmpty())
                    {
                        request.AddParameters("scope", Configuration.Scope);
                    }

                    if (!state.IsEmpty())
                    {
                        request.AddParameters("state", state);
                    }

                    return request.BuildUri();

                // Implicit and every other grant type yield no link. GetAuthCode then passes null
                // to the auth provider.
                case GrantType g when g == GrantType.Implicit:
                default:
                    return null;
            }
        }


        public virtual string GetAuthCode(bool force = false)
        {
            // force re-runs the login flow even when the provider already holds a code.
            if (AuthProvider.AuthCode.IsEmpty() || force)
            {
                // A fresh GUID is sent as the state value on each login attempt.
                var linkUri = GetLoginLinkUri(Guid.NewGuid().ToString("D"));
                AuthProvider.GetAuthCode(linkUri);
            }

            return AuthProvider.AuthCode;
        }

        /// <summary>
        /// The caller's collection is modified: "code" is added to it. For Password or
        /// ClientCredentials, the caller must already have put username/password or scope into it.
        /// </summary>
        public string GetToken(NameValueCollection parameters)
        {

            GrantType = Configuration.GrantType;

            if (GrantType == GrantType.AuthorizationCode)
            {
                var authCode = GetAuthCode();

                parameters.Add("code", authCode);
            }

            BeforeGetAccessToken(parameters);

            return AccessToken;
        }

        /// <summary>
        /// Fetches a token with GET from an arbitrary domain and path without changing GrantType.
        /// The reply is parsed the same way as in the private token request.
        /// </summary>
        public string GetToken(string domain,string res)
        {
            var request = _factory.CreateRequest(new Endpoint(domain,res), Method.GET);

            var response = request.GetResponse();

            AccessToken = ParseTokenResponse(response.Content, "access_token");

            if (string.IsNullOrEmpty(AccessToken))
            {
                throw new UnexpectedResponseException(response);
            }

            // During a refresh the stored refresh token is kept, because the reply need not
            // contain a new one.
            if (GrantType != GrantType.RefreshToken)
                RefreshToken = ParseTokenResponse(response.Content, "refresh_token");
            TokenType = ParseTokenResponse(response.Content, "token_type");

            var expires = ParseTokenResponse(response.Content, "expires_in");
            // For example, expires_in "3600" sets ExpiresAt one hour from now. A missing or
            // non-integer value leaves the previous ExpiresAt.
            if (int.TryParse(expires, out var seconds))
            {
                ExpiresAt = DateTime.Now.AddSeconds(seconds);
            }

            return AccessToken;
        }

        public string GetCurrentToken(string refreshToken = null, bool forceUpdate = false)
        {
            if (forceUpdate == false)
            {
                // A default ExpiresAt counts as unknown, so the method falls through to a refresh
                // even if a token is held.
                if (ExpiresAt != default(DateTime) && DateTime.Now < ExpiresAt && !string.IsNullOrEmpty(AccessToken))
                {
                    return AccessToken;
                }
            }

            var parameters = new NameValueCollection();

            // An explicitly passed refresh token takes precedence over the stored one.
            if (!string.IsNullOrEmpty(refreshToken))
            {
                parameters.Add("refresh_token", refreshToken);
            }
            else if (!string.IsNullOrEmpty(RefreshToken))
            {
                parameters.Add("refresh_token", RefreshToken);
            }

            if (parameters.Count > 0)
            {
                // GrantType stays RefreshToken afterwards, until the next GetToken call resets it
                // from configuration.
                GrantType = GrantType.RefreshToken;
                BeforeGetAccessToken(parameters);

                return AccessToken;
            }

            throw new Exception("token not found!");
        }

        public virtual IResponse Excute(Endpoint api, NameValueCollection headers, NameValueCollection parameters, Method method)
        {
            // Uses the configured grant type, not the GrantType property.
            if (Configuration.GrantType != GrantType.Implicit)
            {
                headers.Add("Authorization", Authorization);
            }

            var request = _factory.CreateRequest(api, method);
            // Set for service calls only; token requests keep the factory's default.
            request.IgnoreEmptyParameter = false;

            BeforeExcute(request, Configuration, headers, parameters);

            return request.GetResponse();
        }

        #endregion


        #region Support

        protected virtual void BeforeExcute(IRequest request, IClientConfiguration configuration,
            NameValueCollection headers, NameValueCollection parameters)
        {
            request.Headers.Add(headers);
            request.Parameters.Add(parameters);
        }

        /// <summary>
        /// Shared by GetToken and GetCurrentToken. The overridable overload fills the request, and
        /// this method stores the parsed reply.
        /// </summary>
        private void BeforeGetAccessToken(NameValueCollection parameters)
        {
            var request = _factory.CreateRequest(AccessTokenServiceEndpoint, Method.POST);

            BeforeGetAccessToken(request, Configuration, parameters);

            var response = request.GetResponse();
            // The hook runs before parsing, so an override sees the raw reply even when it lacks
            // access_token.
            AfterGetAccessToken(response);


            AccessToken = ParseTokenResponse(response.Content, "access_token");

            if (string.IsNullOrEmpty(AccessToken))
            {
                throw new UnexpectedResponseException(response);
            }

            if (GrantType != GrantType.RefreshToken)
                RefreshToken = ParseTokenResponse(response.Content, "refresh_token");

            TokenType = ParseTokenResponse(response.Content, "token_type");

            var expires = ParseTokenResponse(response.Content, "expires_in");
            if (int.TryParse(expires, out var seconds))
            {
                ExpiresAt = DateTime.Now.AddSeconds(seconds);
            }
        }

        protected virtual string ParseTokenResponse(string content, string key)
        {
            if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(key))
            {
                return null;
            }

            try
            {
                // The key is used as a JSON path. For example, content {"expires_in":7200} with
                // key "expires_in" yields "7200". Empty input, invalid JSON or a missing key
                // yields null.
                JToken jToken = JObject.Parse(content).SelectToken(key);
                if (jToken == null)
                {
                    return null;
                }

                return jToken.ToString();
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return null;
            }
        }

        protected virtual void BeforeGetAccessToken(IRequest request, IClientConfiguration configuration,
            NameValueCollection parameters)
        {
            // The token endpoint is authenticated with the client credentials from configuration,
            // not with the bearer token.
            request.AddHeaders("Authorization", configuration.GetBasicAuthorization());
            request.AddParameters("redirect_uri", configuration.RedirectUri);
            request.AddParameters("grant_type", GrantType.ToString());

            if (GrantType == GrantType.AuthorizationCode)
            {
                request.AddParameters("code", parameters.Get("code"));
            }
            else if (GrantType == GrantType.Password)
            {
                request.AddParameters("username", parameters.Get("username"));
                request.AddParameters("password", parameters.Get("password"));
            }
            else if (GrantType == GrantType.ClientCredentials)
            {
                // Here scope comes from the caller's parameters, whereas the refresh branch takes
                // it from configuration.
                request.AddParameters("scope", parameters.Get("scope"));
            }
            else if (GrantType == GrantType.RefreshToken)
            {
                request.AddParameters("refresh_token", parameters.Get("refresh_token"));
                request.AddParameters("scope", Configuration.Scope);
            }
            else
            {
                // Implicit, or any other grant type, cannot request a token this way.
                throw new ApplicationException("Unknown GrantType!");
            }
        }

        /// <summary>
        /// Empty hook, called with the raw token reply before it is parsed.
        /// </summary>
        protected virtual void AfterGetAccessToken(IResponse response)
        {

        }

        #endregion
    }
}
