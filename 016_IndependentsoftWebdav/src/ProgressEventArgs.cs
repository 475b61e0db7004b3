/*
 * Carries the state of one upload: the byte position so far, whether it finished, the remote URL,
 * the local path and any exception. All fields are plain and mutable, so the same instance can be
 * updated and raised repeatedly.
 */
using System;

namespace Independentsoft.Webdav
{
	public class ProgressEventArgs : EventArgs
	{
        public ProgressEventArgs()
        {

        }
        /// <summary>
        /// FileUpload counts this from the start of any Content-Range, so it is a file position
        /// rather than bytes sent in the request.
        /// </summary>
        public long Progress
        {
            get
            {
                return this.progress;
            }
            set
            {
                this.progress = value;
            }
        }
        public bool IsComplete
        {
            get
            {
                return this.isComplete;
            }
            set
            {
                this.isComplete = value;
            }
        }
        public string RemoteFileUrl
        {
            get
            {
                return this.remoteFileUrl;
            }
            set
            {
                this.remoteFileUrl = value;
            }
        }
        public string LocalFilePath
        {
            get
            {
                return this.localFilePath;
            }
            set
            {
                this.localFilePath = value;
            }
        }
        /// <summary>
        /// A non-null value means a step of the upload failed. IsComplete may already be true if
        /// the failure came while fetching the response.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return this.exception;
            }
            set
            {
                this.exception = value;
            }
        }
		
		private long progress;
		private bool isComplete;
		private string remoteFileUrl;
		private string localFilePath;
        private Exception exception;
    }
}
