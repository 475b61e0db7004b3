/*
 * Streams an HTTP response body into a local file or a caller-supplied stream without blocking,
 * and reports progress through one shared ProgressEventArgs. DownloadAsync starts
 * BeginGetResponse, ResponseAvailable ends it and starts the first read, and ReadCallback writes
 * each chunk and starts the next read until a zero-byte read. At that point it sets IsComplete and
 * closes both streams. A failure at any step is stored in Exception and passed to the same handler
 * instead of being thrown. Abort sets a flag that each callback checks on entry, and closes the
 * streams and the request.
 */
using System;
using System.IO;
using System.Net;

namespace Independentsoft.Webdav.Exchange
{
	public class FileDownload
	{
        /// <summary>
        /// Defaults to 8 KB, but the constructor always replaces it; it sizes the ByteBuffer
        /// created for each download.
        /// </summary>
        private int bufferSize                                              = 1024 * 8; 
        /// <summary>
        /// Handlers are combined with +=, so calling DownloadAsync twice on one instance makes both
        /// handlers receive every later event.
        /// </summary>
        private DownloadProgressEventHandler eventHandler                   = null;
        /// <summary>
        /// One instance is reused for every event, so Progress is a running total, for example 8192
        /// then 16384 after two full 8 KB reads.
        /// </summary>
        private ProgressEventArgs progressEventArgs                         = new ProgressEventArgs();
        private Stream localStream                                          = null;
        /// <summary>
        /// Only Abort sets this; every callback returns early once it is true.
        /// </summary>
        private bool aborted                                                = false;
        private Stream remoteStream                                         = null;
        private HttpWebRequest webRequest                                   = null;

		public FileDownload(int bufferSize)
		{
			this.bufferSize = bufferSize;
		}

        /// <summary>
        /// FileMode.Create truncates an existing file, and because this happens outside any try, a
        /// failure to open it is thrown to the caller rather than reported through the handler.
        /// </summary>
        internal void DownloadAsync(HttpWebRequest request, string localPath, DownloadProgressEventHandler eventHandler)
        {          
            progressEventArgs.LocalFilePath = localPath;

            localStream = new FileStream(localPath, FileMode.Create);
                
            DownloadAsync(request, localStream, eventHandler);
          }

        /// <summary>
        /// The given stream is written to and closed by this class on completion, on a response
        /// failure, or on Abort.
        /// </summary>
        internal void DownloadAsync(HttpWebRequest request, Stream stream, DownloadProgressEventHandler eventHandler)
        {          
            try
            {
                progressEventArgs.RemoteFileUrl     = request.RequestUri.AbsoluteUri;

                this.eventHandler                             += eventHandler;
                this.localStream                              = stream;

                // The ByteBuffer travels as AsyncState, carrying the request, the chunk buffer and
                // later the response stream into each callback.
                ByteBuffer byteBuffer       = new ByteBuffer(bufferSize);
                byteBuffer.Request     = request;
                webRequest             = request;


                // Returns at once; ResponseAvailable runs when the response headers arrive.
                request.BeginGetResponse(new AsyncCallback(ResponseAvailable), byteBuffer);
            }
            catch (Exception exception)
            {
                progressEventArgs.Exception = exception;

                if (this.eventHandler != null)
                {
                    this.eventHandler(this, progressEventArgs);
                }
            }
          }

        private void ResponseAvailable(IAsyncResult result)
        {           
            try
            {
                // After Abort the callback returns without calling EndGetResponse.
                if (aborted)
                    return;

                WebResponse response = null;

                ByteBuffer byteBuffer = (ByteBuffer)result.AsyncState;

                HttpWebRequest request = byteBuffer.Request;

                // HttpWebRequest throws a WebException here for error status codes, which ends up
                // in the catch below.
                response = request.EndGetResponse(result);

                remoteStream      = response.GetResponseStream();
                byteBuffer.Data                        = remoteStream;

                // Starts the read chain that ReadCallback continues.
                remoteStream.BeginRead(byteBuffer.Bytes, 0, byteBuffer.Bytes.Length, new AsyncCallback(ReadCallback), byteBuffer);
            }
            catch (Exception exception)
            {
                progressEventArgs.Exception = exception;

                if (eventHandler != null)
                {
                    eventHandler(this, progressEventArgs);
                }

                // Only the local stream is closed here, because no response stream was obtained.
                if (localStream != null)
                {
                    localStream.Close();
                }
            }

        }

        private void ReadCallback(IAsyncResult result)
        {            
            Stream remoteStream = null;
            int bytesRead       = 0;

            try
            {
                if (aborted)
                    return;

                ByteBuffer byteBuffer     = (ByteBuffer)result.AsyncState;
                remoteStream                    = byteBuffer.Data;
                bytesRead                       = remoteStream.EndRead(result);

                // A zero-byte EndRead marks the end of the response body; any positive count means
                // more may follow.
                if (bytesRead > 0)
                {
                    // Only bytesRead bytes are written, since a read can fill the buffer
                    // partially.
                    localStream.Write(byteBuffer.Bytes, 0, bytesRead);

                    progressEventArgs.Progress += bytesRead;

                    if (eventHandler != null)
                    {
                        eventHandler(this, progressEventArgs);
                    }

                    // Reuses the same buffer, whose contents the synchronous Write above has
                    // already consumed.
                    remoteStream.BeginRead(byteBuffer.Bytes, 0, byteBuffer.Bytes.Length, new AsyncCallback(ReadCallback), byteBuffer);
                }
                else
                {
                    // The final event carries IsComplete true and the total byte count in
                    // Progress.
                    progressEventArgs.IsComplete = true;

                    if (eventHandler != null)
                    {
                        eventHandler(this, progressEventArgs);
                    }

                    if (remoteStream != null)
                    {
                        remoteStream.Close();
                    }

                    if (localStream != null)
                    {
                        localStream.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                // Neither stream is closed here, so after a read or write error they stay open
                // until Abort is called.
                progressEventArgs.Exception = exception;

                if (eventHandler != null)
                {
                    eventHandler(this, progressEventArgs);
                }
            }

        }

        /// <summary>
        /// The local stream and any open remote stream are closed and the request is aborted here;
        /// a pending callback still completes and then stops at the aborted check.
        /// </summary>
        public void Abort()
        {
            aborted = true;
            progressEventArgs.IsComplete = false;

            if (localStream != null)
            {
                localStream.Close();
            }

            if (remoteStream != null)
            {
                remoteStream.Close();
            }

            if (webRequest != null)
            {
                webRequest.Abort();
            }
        }
    }
}
