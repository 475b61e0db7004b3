using System;

namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Reports transfer progress for one remote URL and local path. Exception carries a failure, if
	/// there was one.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		private long progress;
		private bool isComplete;
		private string remoteFileUrl;
		private string localFilePath;
		private Exception exception;
		
		public ProgressEventArgs()
		{
		}

		public long Progress
		{
			get{return progress;}
			set{progress = value;}
		}

		public bool IsComplete
		{
			get{return isComplete;}
			set{isComplete = value;}
		}

		public string RemoteFileUrl
		{
			get{return remoteFileUrl;}
			set{remoteFileUrl = value;}
		}

		public string LocalFilePath
		{
			get{return localFilePath;}
			set{localFilePath = value;}
		}

		public Exception Exception
		{
			get{return exception;}
			set{exception = value;}
		}
	}
}
