/*
 * Sends a local file as the body of an HTTP request in chunks without blocking, and reports
 * progress through one shared ProgressEventArgs. UploadAsync opens the file, optionally sets
 * ContentLength, and asks for the request stream. RequestAvailable reads the first chunk and
 * begins writing it. ReadWrite finishes each write, reads the next chunk and writes again until
 * the file read returns zero. It then sets IsComplete, closes both streams and fetches the
 * response synchronously. Failures are stored in Exception and passed to the handler, and Abort
 * sets a flag each callback checks, closing the file, request and request stream.
 */
using System;
using System.IO;
using System.Net;

namespace Independentsoft.Webdav.Exchange
{
	public class FileUpload
	{
        private int bufferSize                                              = 1024 * 8; 
        private byte[] bytes                                                = null;
        private UploadProgressEventHandler eventHandler                     = null;
        private ProgressEventArgs progressEventArgs                         = new ProgressEventArgs();
        private bool aborted                                                = false;
        /// <summary>
        /// Opened read-only with FileShare.Read, so other processes may read the file during the
        /// upload but not write it.
        /// </summary>
        private FileStream localStream                                      = null;
        private Stream requestStream                                        = null;
        private HttpWebRequest webRequest                                   = null;

		public FileUpload(int bufferSize)
		{
			this.bufferSize = bufferSize;
			bytes           = new byte[bufferSize];
		}

        internal void UploadAsync(HttpWebRequest request, string localPath, UploadProgressEventHandler eventHandler, bool setContentLength)
        {            
            try
            {
                progressEventArgs.RemoteFileUrl             = request.RequestUri.AbsoluteUri;

                // FileMode.Open throws if the file does not exist; the catch below reports that
                // through the handler.
                localStream                           = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                progressEventArgs.LocalFilePath             = localPath;
                this.eventHandler                             += eventHandler;

                // For a 10,000-byte file this sends a ContentLength of 10000; when false, whatever
                // length setting the request already has is left as it is.
                if (setContentLength)
                {
                    request.ContentLength = localStream.Length;
                }


                ByteBuffer byteBuffer      = new ByteBuffer(bufferSize);
                byteBuffer.Request    = request;
                webRequest            = request;

                // Returns at once; RequestAvailable runs when the request stream can be obtained.
                request.BeginGetRequestStream(new AsyncCallback(RequestAvailable), byteBuffer);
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

        private void RequestAvailable(IAsyncResult result)
        {           
            int bytesRead = 0;

            try
            {
                if (aborted)
                    return;

                ByteBuffer byteBuffer = (ByteBuffer)result.AsyncState;

                // The first chunk is read from the file synchronously; with an 8192-byte buffer
                // and a 10,000-byte file this returns 8192.
                bytesRead                = localStream.Read(byteBuffer.Bytes, 0, byteBuffer.Bytes.Length);

                // Progress counts bytes read from the file, so it runs ahead of the write that is
                // still pending.
                progressEventArgs.Progress  += bytesRead;                        

                requestStream                 = byteBuffer.Request.EndGetRequestStream(result);
                byteBuffer.Data                     = requestStream;
               
                // Writes only bytesRead bytes; ReadWrite continues the chain when the write
                // finishes.
                requestStream.BeginWrite(byteBuffer.Bytes, 0, bytesRead, new AsyncCallback(ReadWrite), byteBuffer);
            }
            catch (Exception exception)
            {
                progressEventArgs.Exception = exception;

                if (eventHandler != null)
                {
                    eventHandler(this, progressEventArgs);
                }
            }

        }

        private void ReadWrite(IAsyncResult result)
        {           
            try
            {
                int bytesRead                = 0;

                if (aborted)
                    return;

                ByteBuffer byteBuffer = (ByteBuffer)result.AsyncState;
                requestStream               = byteBuffer.Data;


                // EndWrite raises any error from the pending write, which the catch below reports.
                requestStream.EndWrite(result);

                // Continuing the example, this read returns 1808 and the next one returns 0.
                bytesRead                = localStream.Read(byteBuffer.Bytes, 0, byteBuffer.Bytes.Length);

                progressEventArgs.Progress  += bytesRead;                        

                // No event is raised for the first chunk, so the first one the handler sees
                // already counts two reads, 10000 in the example.
                if (bytesRead > 0)
                {                        
                    if (eventHandler != null)
                    {
                        eventHandler(this, progressEventArgs);
                    }

                    requestStream.BeginWrite(byteBuffer.Bytes, 0, bytesRead, new AsyncCallback(ReadWrite), byteBuffer);
                }
                else
                {
                    progressEventArgs.IsComplete = true;

                    if (eventHandler != null)
                    {
                        eventHandler(this, progressEventArgs);
                    }

                    if (localStream != null)
                    {
                        localStream.Close();
                    }

                    if (requestStream != null)
                    {
                        requestStream.Close();
                    }

                    // GetResponse blocks this callback until the server answers, and an error
                    // status thrown here is reported after the IsComplete event has already been
                    // raised.
                    HttpWebResponse response = (HttpWebResponse)byteBuffer.Request.GetResponse();

                    // The response stream is opened and disposed without reading the body.
                    using (Stream responseStream = response.GetResponseStream())
                    {}
                }                
            }
            catch (Exception exception)
            {
                progressEventArgs.Exception = exception;

                if (eventHandler != null)
                {
                    eventHandler(this, progressEventArgs);
                }
            }

        }

        /// <summary>
        /// Closes the file, aborts the request and closes the request stream; a callback still
        /// pending returns at its aborted check.
        /// </summary>
        public void Abort()
        {
            aborted = true;
            progressEventArgs.IsComplete = false;

            if (localStream != null)
            {
                localStream.Close();
            }

            if (webRequest != null)
            {
                webRequest.Abort();
            }

            if (requestStream != null)
            {
                requestStream.Close();
            }
        }
    }
}
