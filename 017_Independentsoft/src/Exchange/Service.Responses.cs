// Missing in every copy: the WebException wrapper that the OAuth token requests (Service.AvailabilityAndOAuth.cs) and the IM
// calls (Service.ImContacts.cs) call, written from those callers.
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Wraps a failed OAuth token request: the server's error text (if any) becomes the
        /// message; status and response are kept.
        /// </summary>
        private static WebException GetWebException(WebException e, string request)
        {
            string text = null;
            HttpWebResponse response = e.Response as HttpWebResponse;

            if (response != null)
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    text = reader.ReadToEnd();
                }
            }

            return new WebException(text != null && text.Length > 0 ? text : e.Message, e, e.Status, e.Response);
        }
    }
}
