/*
 * Carries one upload's request, its request stream and its own byte buffer between asynchronous
 * callbacks.
 */
using System.Net;
using System.IO;

class TransferState
{
    internal byte[] buffer;
    internal HttpWebRequest uploadRequest;
    internal Stream           transferStream;

    public TransferState(int bufferSize)
	{
        buffer          = new byte[bufferSize];
    }
}
