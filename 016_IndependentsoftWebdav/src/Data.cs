using System.IO;
using System.Net;

namespace Independentsoft.Webdav
{
	/// <summary>
	/// Per-download state passed through each asynchronous callback of FileDownload. The buffer is
	/// reused for every read.
	/// </summary>
	internal class Data
	{
		internal byte[] bufferRead;
		internal HttpWebRequest request;
		internal Stream strm;

		public Data(int bufferSize)
		{
			bufferRead = new byte[bufferSize];
		}
	}
}
