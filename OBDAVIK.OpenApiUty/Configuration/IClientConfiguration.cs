/*
 * Settings a client reads: domain, key and secret, grant type, scope and redirect URI, plus a
 * value for a Basic Authorization header.
 */
using OBDAVIK.OpenApiUty.Type;

namespace OBDAVIK.OpenApiUty.Configuration
{
    public interface IClientConfiguration
    {
        string ClientTypeName { get; }
        string Domain { get; }
        string Secret { get; }
        string Key { get; }

        GrantType GrantType { get; }
        string Scope { get; }
        string RedirectUri { get; }
        string GetBasicAuthorization();
    }
}
