/*
 * HTTP request abstraction: a request holds a domain, a resource, a method, headers and
 * parameters. The Add methods return IRequest, so calls can be chained. A request runs
 * synchronously into an IResponse with a status and content, or asynchronously through a callback.
 * A factory creates requests, and the DumpRequest event lets listeners observe them.
 */
using System;
using System.Collections.Specialized;
using OBDAVIK.OpenApiUty.Type;
using System.Net;

namespace OBDAVIK.OpenApiUty.Http
{
    public interface IRequest
    {
        string Domain { get; set; }
        string Resource { get; set; }
        string Url { get; }

        Method Method { get; set; }

        bool IgnoreEmptyParameter { get; set; }

        NameValueCollection Headers { get; set; }

        NameValueCollection Parameters { get; set; }

        IRequest AddHeaders(string name, string value);

        IRequest AddHeaders(NameValueCollection headers);

        IRequest AddParameters(string name, string value);

        IRequest AddParameters(NameValueCollection parameters);

        IResponse GetResponse();

        /// <summary>
        /// The returned RequestHandler is also passed to the callback together with the response.
        /// </summary>
        RequestHandler GetResponseAsync(Action<IResponse, RequestHandler> callback);

        string BuildUri();

        event EventHandler<DumpRequestEventArgs> DumpRequest;
    }

    public interface IRequestFactory
    { 
        IRequest CreateRequest();
    }

    public interface IResponse
    {
        HttpStatusCode Status { get; set; }
        string Content { get; set; }
    }
}
