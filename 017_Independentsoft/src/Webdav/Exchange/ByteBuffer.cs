using System.IO;
using System.Net;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: the state FileDownload and FileUpload hand from one
    /// asynchronous callback to the next (request, open stream and read buffer).
    /// </summary>
    internal class ByteBuffer
    {
        internal HttpWebRequest Request;
        internal Stream Data;
        internal byte[] Bytes;

        internal ByteBuffer(int size)
        {
            Bytes = new byte[size];
        }
    }
}
