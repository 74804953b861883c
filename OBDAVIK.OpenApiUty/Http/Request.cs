namespace OBDAVIK.OpenApiUty.Http
{
	using System;
	using System.Collections.Specialized;
	using System.Net;
	using System.Text;
	using OBDAVIK.OpenApiUty.Extensions;
	using OBDAVIK.OpenApiUty.Type;

	/// <summary>
	/// Represents HTTP(S) request.
	/// </summary>
	public class Request : IRequest
	{
		/// <summary>
		/// Initialize new instance of <see cref="Request"/> class.
		/// </summary>
		public Request()
		{
			Domain = string.Empty;
			Resource = string.Empty;
			Headers = new NameValueCollection();
			Parameters = new NameValueCollection();
			IgnoreEmptyParameter = true;
		}

		/// <summary>
		/// Gets or sets domain.
		/// </summary>
		public string Domain { get; set; }

		/// <summary>
		/// Gets or sets resource.
		/// </summary>
		public string Resource { get; set; }

		/// <summary>
		/// Gets URL, that is the combination of domain and resource.
		/// </summary>
		public string Url
		{
			get { return String.Join(@"/", Domain.TrimEnd('/'), Resource.Replace('\\', '/').TrimStart('/')); }
		}

		/// <summary>
		/// Gets or sets HTTP(S) method.
		/// </summary>
		public Method Method { get; set; }

		/// <summary>
		/// Gets or sets headers.
		/// </summary>
		public NameValueCollection Headers { get; set; }

		/// <summary>
		/// Gets or sets parameters.
		/// </summary>
		public NameValueCollection Parameters { get; set; }

		/// <summary>
		/// Adds to <see cref="Headers"/>-collection a pair that consists of the specified <paramref name="name"/> and <paramref name="value"/>.
		/// </summary>
		/// <param name="name">The key of the pair that is added to the headers-collection.</param>
		/// <param name="value">The value of the pair that is added to the headers-collection.</param>
		/// <returns>The current instance.</returns>
		public IRequest AddHeaders(string name, string value)
		{
			Headers.Add(name, value);
			return this;
		}

		/// <summary>
		/// Adds to <see cref="Headers"/>-collection all pairs from the specified <paramref name="headers"/>-collecton.
		/// </summary>
		/// <param name="headers">The collection of the pairs that are added to the headers-collection.</param>
		/// <returns>The current instance.</returns>
		public IRequest AddHeaders(NameValueCollection headers)
		{
			Headers.Add(headers);
			return this;
		}

		/// <summary>
		/// Adds to <see cref="Parameters"/>-collection a pair that consists of the specified <paramref name="name"/> and <paramref name="value"/>.
		/// </summary>
		/// <param name="name">The key of the pair that is added to the parameters-collection.</param>
		/// <param name="value">The value of the pair that is added to the parameters-collection.</param>
		/// <returns>The current instance.</returns>
		public IRequest AddParameters(string name, string value)
		{
			Parameters.Add(name, value);
			return this;
		}

		/// <summary>
		/// Adds to <see cref="Parameters"/>-collection all pairs from the specified <paramref name="parameters"/>-collecton.
		/// </summary>
		/// <param name="parameters">The collection of the pairs that are added to the parameters-collection.</param>
		/// <returns>The current instance.</returns>
		public IRequest AddParameters(NameValueCollection parameters)
		{
			Parameters.Add(parameters);
			return this;
		}

		/// <summary>
		/// Gets HTTP(S) response.
		/// </summary>
		/// <returns>Synchronized response</returns>
		public IResponse GetResponse()
		{
			OnDumpRequest(this, new DumpRequestEventArgs(this));
			return OBDAVIK.OpenApiUty.Internal.RequestSender.Execute(this);
		}

		/// <summary>
		/// Gets HTTP(S) response asynchronously.
		/// </summary>
		/// <param name="callback">Called with the response and the handler.</param>
		/// <returns>Handler of the request</returns>
		public RequestHandler GetResponseAsync(Action<IResponse, RequestHandler> callback)
		{
			RequestHandler handler = new RequestHandler();
			System.Threading.ThreadPool.QueueUserWorkItem(state => callback(GetResponse(), handler));
			return handler;
		}

		/// <summary>
		/// Builds complete URL.
		/// </summary>
		/// <returns>Complete URL</returns>
		public string BuildUri()
		{
			StringBuilder parameters = new StringBuilder();
			for (int i = 0; i < Parameters.Count; i++)
			{
				foreach (string value in Parameters.GetValues(i) ?? new string[1])
				{
					parameters.Append(@"{0}={1}&".Fill(WebUtility.UrlEncode(Parameters.GetKey(i)), WebUtility.UrlEncode(value)));
				}
			}

			if (parameters.Length > 0)
			{
				parameters.Remove(parameters.Length - 1, 1);
			}

			return @"{0}?{1}".Fill(Url, parameters.ToString());
		}

		/// <summary>
		/// Occurs when <see cref="Request"/>-object is in debug mode.
		/// </summary>
		public event EventHandler<DumpRequestEventArgs> DumpRequest;

		/// <summary>
		/// Occurs when <see cref="Request"/>-object is in debug mode.
		/// </summary>
		/// <param name="sender">The <see cref="Request"/>-object that sends this event.</param>
		/// <param name="e">Event parameter that contains information about current <see cref="Request"/>-object.</param>
		protected virtual void OnDumpRequest(object sender, DumpRequestEventArgs e)
		{
			if (DumpRequest != null)
			{
				DumpRequest(sender, e);
			}
		}

		/// <summary>
		/// Gets or sets value that indicates, whether the request ignore the empty parameters.
		/// </summary>
		/// <remarks>
		/// One exception. While in URL building - even it is empty - ".../ResourceXYZ/?" will be returned
		/// </remarks>
		public bool IgnoreEmptyParameter { get; set; }
	}
}
