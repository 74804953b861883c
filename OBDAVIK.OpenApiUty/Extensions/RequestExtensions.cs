namespace OBDAVIK.OpenApiUty.Extensions
{
	using OBDAVIK.OpenApiUty.Http;
	using OBDAVIK.OpenApiUty.Type;

	/// <summary>
	/// Extension calss for <see cref="IRequest"/>, <see cref="IRequestFactory"/> and <see cref="Endpoint"/>.
	/// </summary>
	public static class RequestExtensions
	{
		/// <summary>
		/// Factory extension for <see cref="IRequestFactory"/> that creates implementation of <see cref="IRequest"/> with specified <paramref name="method"/>.
		/// </summary>
		/// <param name="factory">The request factory.</param>
		/// <param name="method">The <see cref="Method"/> parameter for implemented <see cref="IRequest"/> object.</param>
		/// <returns>Implementation of <see cref="IRequest"/> with specified <paramref name="method"/> parameter.</returns>
		public static IRequest CreateRequest(this IRequestFactory factory, Method method)
		{
			// Only Method is set, so Domain and Resource keep whatever the factory's request
			// starts with.
			IRequest request = factory.CreateRequest();
			request.Method = method;

			return request;
		}

		/// <summary>
		/// Factory extension for <see cref="IRequestFactory"/> that creates implementation of <see cref="IRequest"/> with specified <paramref name="endpoint"/> and <paramref name="method"/>.
		/// </summary>
		/// <param name="factory">The request factory.</param>
		/// <param name="endpoint">The <see cref="Endpoint"/> parameter for implemented <see cref="IRequest"/> object.</param>
		/// <param name="method">The <see cref="Method"/> parameter for implemented <see cref="IRequest"/> object. Optional.</param>
		/// <returns>Implementation of <see cref="IRequest"/> with specified <paramref name="endpoint"/> and <paramref name="method"/> parameters.</returns>
		public static IRequest CreateRequest(this IRequestFactory factory, Endpoint endpoint, Method method = Method.GET)
		{
			// Domain and Resource are read from endpoint, so endpoint must not be null.
			IRequest request = factory.CreateRequest();
			request.Domain = endpoint.Domain;
			request.Resource = endpoint.Resource;
			// Method defaults to GET when the caller does not pass one.
			request.Method = method;

			return request;
		}
	}
}
