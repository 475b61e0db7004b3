#region Using Directives


#endregion

namespace Independentsoft.Sip
{
    /// <summary>
    /// Contains the request and response.
    /// </summary>
    public class RequestResponse
    {
        /// <summary>
        /// Set only by the two-argument constructor and never changed afterwards; the parameterless
        /// constructor leaves both null.
        /// </summary>
        private Request request;
        private Response response;

        /// <summary>
        /// Initializes a new instance of the RequestResponse class.
        /// </summary>
        public RequestResponse()
        {
           
        }

        /// <summary>
        /// Initializes a new instance of the RequestResponse class.
        /// </summary>
        /// <param name="request">The request</param>
        /// <param name="response">The response</param>
        public RequestResponse(Request request, Response response)
        {
            // Neither argument is checked, so either property may return null.
            this.request = request;
            this.response = response;
        }

        /// <summary>
        /// Gets the request.
        /// </summary>
        public Request Request
        {
            get
            {
                return request;
            }
        }

        /// <summary>
        /// Gets the response.
        /// </summary>
        public Response Response
        {
            get
            {
                return response;
            }
        }
    }
}
