/*
 * Contract for obtaining an auth code from a URL and holding the current code.
 */
using OBDAVIK.OpenApiUty.Client;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;

namespace OBDAVIK.OpenApiUty.Auth
{
    public interface IAuth
    {
        string GetAuthCode(string url);
        string AuthCode { set; get; }
    }
   
}
