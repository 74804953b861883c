/*
 * Client contract that combines a name, a configuration and an auth provider, builds login links,
 * and returns an auth code on request.
 */
using OBDAVIK.OpenApiUty.Auth;
using OBDAVIK.OpenApiUty.Configuration;

namespace OBDAVIK.OpenApiUty.Client
{
    public interface IClient
    {
        string Name { get; }
        IClientConfiguration Configuration { get; }
        IAuth AuthProvider { get; }

        string GetLoginLinkUri(string state = null);

        string GetAuthCode(bool force = false);
    }
}
