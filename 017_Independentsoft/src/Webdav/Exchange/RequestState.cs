/*
 * Carries an HttpWebRequest, its response stream and a fixed-size byte buffer as public fields.
 */
using System.Net;
using System.IO;

namespace Independentsoft.Webdav.Exchange
{
    internal class RequestState
    {
		public byte[]     RequestBuffer;
		public HttpWebRequest    Request;
        public Stream     ResponseStream;

        public RequestState(int bufferSize)
        {
            // A negative bufferSize makes this allocation throw OverflowException.
            RequestBuffer  = new byte[bufferSize];
        }
    }
}
