namespace OBDAVIK.OpenApiUty.Http
{
	/// <summary>
	/// Represents handler for asynchronize request.
	/// </summary>
	public class RequestHandler
	{
		/// <summary>
		/// Aborts current request.
		/// </summary>
		public void Abort()
		{
		}
	}
}
