namespace OBDAVIK.OpenApiUty.Http
{
	/// <summary>
	/// Represents factory, that creates implementation of <see cref="IRequest"/>.
	/// </summary>
	public class RequestFactory : IRequestFactory
	{
		/// <summary>
		/// Creates the new empty instance of <see cref="Request"/>.
		/// </summary>
		/// <returns>New instance of <see cref="Request"/></returns>
		public IRequest CreateRequest()
		{
			// A new request on every call, so callers never share or overwrite each other's
			// request.
			return new Request();
		}
	}
}
