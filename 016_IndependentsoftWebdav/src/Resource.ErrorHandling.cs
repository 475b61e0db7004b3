using System.Net;

namespace Independentsoft.Webdav
{
	public partial class Resource
	{
		/// <summary>
		/// Backs SetContentLength: when true, requests with a body declare its length.
		/// </summary>
		private bool setContentLength = true;

		public Resource()
		{
		}

		/// <summary>
		/// Turns an error reply into a WebException that carries the reply. The message is the
		/// server's error header when it sent one, else the status line.
		/// </summary>
		private void HandleWebdavError(WebResponse response)
		{
			string message = response.Headers[ExceptionMessage.HeaderName];
			HttpWebResponse httpResponse = response as HttpWebResponse;

			if (message == null && httpResponse != null)
			{
				message = (int)httpResponse.StatusCode + " " + httpResponse.StatusDescription;
			}

			throw new WebException(message, null, WebExceptionStatus.ProtocolError, response);
		}
	}
}
