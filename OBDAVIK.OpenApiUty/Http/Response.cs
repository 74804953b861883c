namespace OBDAVIK.OpenApiUty.Http
{
	using System.Net;

	/// <summary>
	/// Represents HTTP(S) response.
	/// </summary>
	public class Response : IResponse
	{
		/// <summary>
		/// Initialize new instace of the <see cref="Response"/>-class.
		/// </summary>
		/// <param name="status">An HTTP response.</param>
		/// <param name="content">An HTTP content.</param>
		public Response(HttpStatusCode status, string content)
		{
			// Both values are stored as given, with no check. Both stay settable after
			// construction.
			Status = status;
			Content = content;
		}

		/// <summary>
		/// Gets or sets HTTP(S) response status
		/// </summary>
		public HttpStatusCode Status { get; set; }

		/// <summary>
		/// Gets or sets HTTP(S) content
		/// </summary>
		public string Content { get; set; }
	}
}
