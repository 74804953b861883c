/*
 * Holds plain property classes for stock order and trade records, plus a small HTTP layer built on
 * HttpWebRequest. RequestSender.Execute reads an IRequest's URL, method, headers and parameters,
 * URL-encodes the parameters into one string, and either appends it to the URL for GET or writes
 * it as the body. It then returns the status code and body text as a Response. Endpoint builds
 * URLs by concatenation, GrantType offers a closed set of string values,
 * UnexpectedResponseException carries a Response to callers, and DumpRequestEventArgs renders a
 * request as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using OBDAVIK.OpenApiUty;
using OBDAVIK.OpenApiUty.Extensions;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;
using Newtonsoft.Json;

namespace OBDAVIK.OpenApiUty
{
	/// <summary>
	/// Property bag for one stock trade record; business_amount is a string here, while the two
	/// history classes use decimal for their amounts.
	/// </summary>
	public class StockBusines
	{
		public string exchange_type { get; set; }

		public string stock_account { get; set; }

		public string stock_code { get; set; }

		public string entrust_bs { get; set; }

		public decimal business_price { get; set; }

		public string business_amount { get; set; }

		public int business_time { get; set; }

		public string real_type { get; set; }

		public string real_status { get; set; }

		public int entrust_no { get; set; }

		public decimal business_balance { get; set; }

		public string stock_name { get; set; }

		public int business_no { get; set; }

		public string position_str { get; set; }
	}

	/// <summary>
	/// Property bag for one historical order record, with date and time fields held as integers.
	/// </summary>
	public class StockEntrustHis
	{
		public int entrust_no { get; set; }

		public string exchange_type { get; set; }

		public string stock_account { get; set; }

		public string stock_code { get; set; }

		public string stock_name { get; set; }

		public string entrust_bs { get; set; }

		public decimal entrust_price { get; set; }

		public decimal entrust_amount { get; set; }

		public decimal business_amount { get; set; }

		public int report_no { get; set; }

		public int entrust_date { get; set; }

		public int entrust_time { get; set; }

		public int report_time { get; set; }

		public string entrust_type { get; set; }

		public string entrust_status { get; set; }

		public string position_str { get; set; }
	}

	/// <summary>
	/// Property bag for one historical trade record; occur_amount and business_balance are
	/// decimals, so money values keep exact precision.
	/// </summary>
	public class StockBusinessHis
	{
		public int init_date { get; set; }

		public int serial_no { get; set; }

		public string exchange_type { get; set; }

		public string stock_account { get; set; }

		public string stock_code { get; set; }

		public string stock_name { get; set; }

		public string entrust_bs { get; set; }

		public decimal business_price { get; set; }

		public int business_time { get; set; }

		public int entrust_no { get; set; }

		public decimal occur_amount { get; set; }

		public decimal business_balance { get; set; }

		public string position_str { get; set; }
	}
}

namespace OBDAVIK.OpenApiUty.Internal
{
	internal class RequestSender
	{
		/// <summary>
		/// Builds, sends and reads a request in one synchronous call. Non-HTTP URLs, missing
		/// responses and missing streams come back as a Response with an empty body rather than as
		/// exceptions.
		/// </summary>
		public static IResponse Execute(IRequest request)
		{
			string url = request.Url;
			StringBuilder stringBuilder = new StringBuilder();
			if (request.Parameters != null)
			{
				for (int i = 0; i < request.Parameters.Count; i++)
				{
					// With IgnoreEmptyParameter set, a pair is skipped when either its key or its
					// value is empty. Otherwise every pair is encoded, even when it is empty.
					if (request.IgnoreEmptyParameter)
					{
						if (!request.Parameters.Keys[i].IsEmpty() && !request.Parameters.Get(i).IsEmpty())
						{
							stringBuilder.Append(string.Format(StringTable.GetString(2032), WebUtility.UrlEncode(request.Parameters.Keys[i]), WebUtility.UrlEncode(request.Parameters.Get(i))));
						}
					}
					else
					{
						stringBuilder.Append(string.Format(StringTable.GetString(2032), WebUtility.UrlEncode(request.Parameters.Keys[i]), WebUtility.UrlEncode(request.Parameters.Get(i))));
					}
				}
				// Drops the last character of the built string. Because the test is Length > 1, a
				// single-character result is left unchanged.
				if (stringBuilder.Length > 1)
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
				}
			}
			// Parameters go into the URL only for GET and only when at least one was encoded.
			// Other methods leave the URL as given.
			if (request.Method == Method.GET && !string.IsNullOrEmpty(stringBuilder.ToString()))
			{
				url = string.Format(StringTable.GetString(2052), url, stringBuilder);
			}
			HttpWebRequest httpWebRequest;
			if (url.StartsWith(StringTable.GetString(2070), System.StringComparison.OrdinalIgnoreCase))
			{
				// Assigning null here changes the process-wide validation callback on
				// ServicePointManager, so it affects every later request in the process, not just
				// this one.
				ServicePointManager.ServerCertificateValidationCallback = null;
				httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
				if (httpWebRequest != null)
				{
					httpWebRequest.ProtocolVersion = HttpVersion.Version10;
				}
			}
			else
			{
				httpWebRequest = (WebRequest.Create(url) as HttpWebRequest);
			}
			// WebRequest.Create yields a non-HttpWebRequest for other URI schemes, and the cast
			// then gives null. That case is reported as NotFound without sending anything.
			if (httpWebRequest == null)
			{
				return new Response(HttpStatusCode.NotFound, "");
			}
			httpWebRequest.Proxy = null;
			httpWebRequest.Method = request.Method.ToString();
			httpWebRequest.Headers.Add(request.Headers);
			// Timeout is in milliseconds, so a call that gets no response within 10 seconds fails.
			httpWebRequest.Timeout = 10000;
			// Only for the method matching this table entry is the encoded parameter string
			// written as a UTF-8 body. This happens outside the try below, so exceptions from
			// GetRequestStream reach the caller.
			if (httpWebRequest.Method == StringTable.GetString(2084))
			{
				httpWebRequest.ContentType = StringTable.GetString(2096);
				byte[] bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
				using (Stream requestStream = httpWebRequest.GetRequestStream())
				{
					requestStream.Write(bytes, 0, bytes.Length);
					requestStream.Flush();
				}
			}
			HttpWebResponse httpWebResponse;
			try
			{
				httpWebResponse = (httpWebRequest.GetResponse() as HttpWebResponse);
			}
			catch (WebException ex)
			{
				// An error status raises WebException but still carries a response, so its status
				// code and body are returned like a success. A timeout or connection failure has
				// no response and ends as BadRequest below.
				httpWebResponse = (ex.Response as HttpWebResponse);
			}
			if (httpWebResponse == null)
			{
				return new Response(HttpStatusCode.BadRequest, "");
			}
			using (Stream responseStream = httpWebResponse.GetResponseStream())
			{
				if (responseStream != null)
				{
					using (StreamReader streamReader = new StreamReader(responseStream))
					{
						return new Response(httpWebResponse.StatusCode, streamReader.ReadToEnd());
					}
				}
			}
			// Reached only when the response has no stream.
			return new Response(HttpStatusCode.NotFound, "");
		}
	}
}

namespace OBDAVIK.OpenApiUty.Type
{
	public class Endpoint
	{
		public string Domain { get; private set; }

		public string Resource { get; private set; }

		/// <summary>
		/// Joins Domain and Resource with nothing between them, so any separator must already be in
		/// one of them; for example, "a" and "/b" give "a/b".
		/// </summary>
		public string Url
		{
			get
			{
				return this.Domain + this.Resource;
			}
		}

		public Endpoint(string domain, string resource)
		{
			this.Domain = domain;
			this.Resource = resource;
		}
	}

	/// <summary>
	/// A type-safe enumeration. The constructor is private, so the five static instances are the
	/// only values, and they can be compared by reference. ToString returns the string each one
	/// holds.
	/// </summary>
	public class GrantType
	{
		private readonly string type;

		private static GrantType authorizationCode;

		private static GrantType password;

		private static GrantType clientCredentials;

		private static GrantType refreshToken;

		private static GrantType implicitGrant;

		public static GrantType AuthorizationCode
		{
			get
			{
				return GrantType.authorizationCode;
			}
		}

		public static GrantType Password
		{
			get
			{
				return GrantType.password;
			}
		}

		public static GrantType ClientCredentials
		{
			get
			{
				return GrantType.clientCredentials;
			}
		}

		public static GrantType RefreshToken
		{
			get
			{
				return GrantType.refreshToken;
			}
		}

		public static GrantType Implicit
		{
			get
			{
				return GrantType.implicitGrant;
			}
		}

		static GrantType()
		{
			GrantType.authorizationCode = new GrantType(StringTable.GetString(2166));
			GrantType.password = new GrantType(StringTable.GetString(596));
			GrantType.clientCredentials = new GrantType(StringTable.GetString(2206));
			GrantType.refreshToken = new GrantType(StringTable.GetString(2246));
			GrantType.implicitGrant = new GrantType(StringTable.GetString(2276));
		}

		private GrantType(string type)
		{
			this.type = type;
		}

		public override string ToString()
		{
			return this.type;
		}
	}

	public class UnexpectedResponseException : Exception
	{
		/// <summary>
		/// The response that led to this exception; the exception message is the default one.
		/// </summary>
		public IResponse Response { get; private set; }

		public UnexpectedResponseException(IResponse response)
		{
			this.Response = response;
		}
	}
}

namespace OBDAVIK.OpenApiUty.Http
{
	public class DumpRequestEventArgs : EventArgs
	{
		public string Request { get; private set; }

		public DumpRequestEventArgs(IRequest req)
		{
			// Request starts as null. Adding a string to null yields that string, so the first +=
			// needs no initial value.
			this.Request += StringTable.GetString(2296);
			this.Request = this.Request + req.Url + StringTable.GetString(2314);
			this.Request += StringTable.GetString(2322);
			for (int i = 0; i < req.Headers.Count; i++)
			{
				this.Request += StringTable.GetString(2348).Fill(new object[]
				{
					req.Headers.Keys[i],
					req.Headers[i]
				});
			}
			this.Request += StringTable.GetString(2374);
			// Parameters use the same per-line format as headers, so both sections of the dump
			// look alike.
			for (int j = 0; j < req.Parameters.Count; j++)
			{
				this.Request += StringTable.GetString(2348).Fill(new object[]
				{
					req.Parameters.Keys[j],
					req.Parameters[j]
				});
			}
		}
	}
}
