/*
 * Downloads an HTTP response body into a local stream asynchronously and reports progress through
 * one shared ProgressEventArgs instance. GetFile starts BeginGetResponse, OnResponse ends it and
 * issues the first read, and OnRead writes each chunk, raises the event and chains the next read
 * until a zero-byte read marks completion. A failure at any stage stores the exception on the same
 * arguments object and raises the event. Abort sets a flag that each callback checks first, then
 * closes both streams and aborts the request.
 */
using System;
using System.Net;
using System.IO;

namespace Independentsoft.Webdav
{
    public class FileDownload
    {
        private int bufferSize = 8192;
        /// <summary>
        /// One instance is reused for every event, so Progress accumulates across reads and
        /// handlers receive the same object, which is mutated after they return.
        /// </summary>
        private ProgressEventArgs arguments = new ProgressEventArgs();
        private DownloadProgressEventHandler downloadProgressEvent;
        private Stream localStream;
        /// <summary>
        /// Set by Abort and read at the start of OnResponse and OnRead so that pending callbacks
        /// stop without writing or raising events.
        /// </summary>
        private bool cancel;
        private Stream remoteStream;
        private HttpWebRequest request;

        public FileDownload(int bufferSize)
        {
            this.bufferSize = bufferSize;
        }

        /// <summary>
        /// Creates or overwrites the local file. The file stream is closed on completion, Abort, a
        /// failed response or a failed read, but not when starting the request fails.
        /// </summary>
        internal void GetFile(HttpWebRequest httpWebRequest, string localFilePath, DownloadProgressEventHandler downloadProgress)
        {
            arguments.LocalFilePath = localFilePath;
            localStream = new FileStream(localFilePath, FileMode.Create);

            GetFile(httpWebRequest, localStream, downloadProgress);
        }

        internal void GetFile(HttpWebRequest httpWebRequest, Stream localStream, DownloadProgressEventHandler downloadProgress)
        {
            try
            {
                arguments.RemoteFileUrl = httpWebRequest.RequestUri.AbsoluteUri;

                if (downloadProgress != null)
                {
                    downloadProgressEvent += downloadProgress;
                }

                this.localStream = localStream;
                // Data carries the request, read buffer and response stream as AsyncState through
                // every callback, and its buffer is sized by bufferSize.
                Data data = new Data(this.bufferSize);
                data.request = httpWebRequest;
                // Kept in a field so Abort can cancel the request.
                request = httpWebRequest;
                // Returns at once, and the rest of the download runs on thread-pool callbacks
                // starting at OnResponse.
                httpWebRequest.BeginGetResponse(new AsyncCallback(OnResponse), data);
            }
            catch (Exception e)
            {
                arguments.Exception = e;

                if (downloadProgressEvent != null)
                {
                    downloadProgressEvent(this, arguments);
                }

                return;
            }
        }

        private void OnResponse(IAsyncResult result)
        {
            WebRequest request;
            WebResponse response;
            Stream responseStream;

            try
            {
                // After Abort the callback chain just stops; Abort has already aborted the request.
                if (cancel)
                {
                    return;
                }

                Data realData = (Data)result.AsyncState;
                request = realData.request;
                response = request.EndGetResponse(result);
                responseStream = response.GetResponseStream();
                // Stored in a field so Abort and the OnRead error path can close it.
                remoteStream = responseStream;

                realData.strm = responseStream;
                responseStream.BeginRead(realData.bufferRead, 0, realData.bufferRead.Length, new AsyncCallback(OnRead), realData);
            }
            catch (Exception e)
            {
                arguments.Exception = e;

                if (downloadProgressEvent != null)
                {
                    downloadProgressEvent(this, arguments);
                }

                if (localStream != null)
                {
                    localStream.Close();
                }

                return;
            }
        }

        private void OnRead(IAsyncResult result)
        {
            Stream responseStream;
            int offset = 0;

            try
            {
                if (cancel)
                {
                    return;
                }

                Data realData = (Data)result.AsyncState;
                responseStream = realData.strm;
                // EndRead returns the number of bytes read, and zero means the response body has
                // ended.
                offset = responseStream.EndRead(result);

                if (offset > 0)
                {
                    // With an 8192-byte buffer and a 20000-byte body whose reads fill the buffer,
                    // the reads return 8192, 8192 and 3616, then 0, and Progress goes to 8192,
                    // 16384 and 20000.
                    localStream.Write(realData.bufferRead, 0, offset);
                    arguments.Progress += offset;

                    if (downloadProgressEvent != null)
                    {
                        downloadProgressEvent(this, arguments);
                    }

                    // The next read is started from inside this callback, so the download
                    // continues as a chain of callbacks rather than as a loop.
                    responseStream.BeginRead(realData.bufferRead, 0, realData.bufferRead.Length, new AsyncCallback(OnRead), realData);
                }
                else
                {
                    // The final event is raised before the streams are closed, with Progress
                    // holding the total byte count.
                    arguments.IsComplete = true;

                    if (downloadProgressEvent != null)
                    {
                        downloadProgressEvent(this, arguments);
                    }

                    if (responseStream != null)
                    {
                        responseStream.Close();
                    }
                    if (localStream != null)
                    {
                        localStream.Close();
                    }
                }
            }
            catch (Exception e)
            {
                arguments.Exception = e;

                if (downloadProgressEvent != null)
                {
                    downloadProgressEvent(this, arguments);
                }

                if (localStream != null)
                {
                    localStream.Close();
                }
                if (remoteStream != null)
                {
                    remoteStream.Close();
                }

                return;
            }
        }

        public void Abort()
        {
            cancel = true;
            // Abort raises no event itself, and handlers that inspect the arguments afterwards see
            // IsComplete false.
            arguments.IsComplete = false;
            if (localStream != null)
            {
                localStream.Close();
            }
            if (remoteStream != null)
            {
                remoteStream.Close();
            }
            if (request != null)
            {
                // A callback that checks the cancel flag after this point returns without
                // reporting the abort as an error.
                request.Abort();
            }
        }
    }
}
