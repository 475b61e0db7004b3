/*
 * Streams a local file, or a byte range of it, into the body of an HttpWebRequest asynchronously
 * and reports progress through one handler. Upload opens the file, sets the length and range
 * headers, then starts BeginGetRequestStream. GetRequestStreamCallback writes the first chunk, and
 * each WriteCompletedCallback writes the next one until ReadChunk returns zero. At that point it
 * closes both streams and fetches the response. The callbacks share the file stream, the request
 * stream, the abort flag and a single ProgressEventArgs instance, and Abort can cut the chain at
 * any point.
 */
using System;
using System.IO;
using System.Net;

namespace Independentsoft.Webdav
{
	public class FileUpload
	{
        public FileUpload(int bufferSize)
        {
            this.bufferSize     = bufferSize;
            this.buffer         = new byte[bufferSize];
        }

        /// <summary>
        /// The handler is added with +=, so calling Upload again on the same instance leaves
        /// earlier handlers attached, and each of them receives every later event. Any failure
        /// before the request stream is requested is reported through the handler with Exception
        /// set rather than thrown.
        /// </summary>
        internal void Upload(HttpWebRequest uploadRequest, string file, UploadProgressEventHandler progress, bool uploadAsImage, ContentRange contentRange)
        {
            progressEventArgs.RemoteFileUrl = uploadRequest.RequestUri.AbsoluteUri;
            progressEventArgs.LocalFilePath = file;

            this.progress += progress;

            try
            {
                if (contentRange == null)
                {
                    this.fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // A readEnd of -1 means the read has no upper limit, so ReadChunk reads until
                    // the end of the file.
                    this.readEnd = -1;

                    if (!uploadAsImage)
                    {
                        uploadRequest.ContentLength = this.fileStream.Length;
                    }
                }
                else
                {
                    uploadRequest.Headers.Add("Content-Range", contentRange.ToString());
                    if (!uploadAsImage)
                    {
                        // The length is End minus Start. For Start 1000 and End 5000 it is 4000
                        // bytes, and ReadChunk stops at position 5000, so the two agree.
                        uploadRequest.ContentLength = contentRange.End - contentRange.Start;
                    }

                    this.fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);

                    if (contentRange.Start > 0)
                    {
                        this.fileStream.Seek(contentRange.Start, SeekOrigin.Begin);
                    }

                    // Progress begins at Start, so the values reported describe the position in
                    // the whole file and not the bytes sent by this request.
                    progressEventArgs.Progress = contentRange.Start;
                    this.readEnd = contentRange.End;
                }

				TransferState state = new TransferState(bufferSize);

				state.uploadRequest = uploadRequest;
				this.uploadRequest = uploadRequest;

				uploadRequest.BeginGetRequestStream(GetRequestStreamCallback, state);
            }
			catch (Exception exception)
			{
                progressEventArgs.Exception = exception;

                if (this.progress != null)
                {
                    this.progress(this, progressEventArgs);
                }
			}
        }
        
        private void GetRequestStreamCallback(IAsyncResult ar)
        {
            int bytesRead = 0;

            try
            {
                if (isAborted)
                {
                    return;
                }

                TransferState state = (TransferState)ar.AsyncState;

                // The stream is also kept in a field so Abort can close it while a write is
                // pending.
                this.currentStream = state.uploadRequest.EndGetRequestStream(ar);

                state.transferStream = this.currentStream;

                bytesRead = ReadChunk(state.buffer);

                // The first chunk only updates the counter. The handler is first raised after that
                // chunk's write completes.
                progressEventArgs.Progress = progressEventArgs.Progress + bytesRead;

                currentStream.BeginWrite(state.buffer, 0, bytesRead, new AsyncCallback(WriteCompletedCallback), state);
            }
            catch (Exception exception)
            {
                progressEventArgs.Exception = exception;

                if (progress != null)
                {
                    progress(this, progressEventArgs);
                }
            }
        }

        private void WriteCompletedCallback(IAsyncResult ar)
        {
            int bytesRead = 0;

            try
            {
                if (isAborted)
                {
                    return;
                }

                TransferState state = (TransferState)ar.AsyncState;

                currentStream = state.transferStream;
                currentStream.EndWrite(ar);
                // Each completed write triggers the next read and write. The transfer is therefore
                // a chain of callbacks rather than a loop, and one buffer is reused throughout.
                bytesRead = ReadChunk(state.buffer);

                if (bytesRead > 0)
                {
                    progressEventArgs.Progress = progressEventArgs.Progress + bytesRead;

                    if (progress != null)
                    {
                        progress(this, progressEventArgs);
                    }

                    currentStream.BeginWrite(state.buffer, 0, bytesRead, new AsyncCallback(WriteCompletedCallback), state);
                }
                else
                {
                    // A read of zero bytes, either at the end of the file or at readEnd, is the
                    // only path that sets IsComplete.
                    progressEventArgs.IsComplete = true;

                    if(progress != null)
                    {
                        progress(this, progressEventArgs);
                    }

					if (fileStream != null)
                    {
						fileStream.Close();
					}

					if (currentStream != null)
                    {
						currentStream.Close();
					}

                    // The response is obtained synchronously on the callback thread. Its body
                    // stream is opened and disposed without being read.
                    HttpWebResponse response = (HttpWebResponse)state.uploadRequest.GetResponse();

                    using (Stream resStream = response.GetResponseStream())
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                progressEventArgs.Exception = exception;

                if (progress != null)
                {
                    progress(this, progressEventArgs);
                }
            }
        }
		
		/// <summary>
		/// Sets the abort flag so that pending callbacks return, closes the local file, aborts the
		/// request and closes the request stream.
		/// </summary>
		public void Abort()
		{
            // The flag is set before anything is closed, so a callback that starts afterwards
            // returns immediately instead of reading from the closed file.
            isAborted = true;

            progressEventArgs.IsComplete = false;
            if (fileStream != null)
			{
				fileStream.Close();
			}
			if (uploadRequest != null)
			{
				uploadRequest.Abort();
			}
			if (currentStream != null)
			{
				currentStream.Close();
			}
		}
        
        /// <summary>
        /// For example, with an 8192-byte buffer, readEnd 10000 and position 8192, the count is cut
        /// to 1808. At position 10000 it becomes 0, which ends the transfer.
        /// </summary>
        private int ReadChunk(byte[] chunk)
        {
            int count = chunk.Length;

            if (readEnd >= 0 && fileStream.Position + count > readEnd)
            {
                count = (int)Math.Max(0, readEnd - fileStream.Position);
            }

            return fileStream.Read(chunk, 0, count);
        }

        private UploadProgressEventHandler progress;
        private long readEnd = -1;
        private int bufferSize = 8192;
        private byte[] buffer;
        private bool isAborted;
        private Stream currentStream;
        private HttpWebRequest uploadRequest;
        private FileStream fileStream;
        /// <summary>
        /// This one instance is mutated and passed to every event, so a handler sees the current
        /// values rather than a snapshot.
        /// </summary>
        private ProgressEventArgs progressEventArgs = new ProgressEventArgs();
	}
}
