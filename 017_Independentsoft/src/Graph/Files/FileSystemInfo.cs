/*
 * Carries three timestamps of a drive item. Each is read once from its JSON key with
 * GetDateTimeValue and cannot change afterwards, since the fields are readonly.
 */
using System;

namespace Independentsoft.Graph.Files
{
	public class FileSystemInfo
	{
		private readonly DateTime createdTime;
		private readonly DateTime lastAccessedTime;
		private readonly DateTime lastModifiedTime;

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}

		public DateTime LastAccessedTime
		{
			get { return lastAccessedTime; }
		}

		public DateTime LastModifiedTime
		{
			get { return lastModifiedTime; }
		}

		/// <summary>
		/// All three timestamps stay at default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public FileSystemInfo()
		{
		}

		internal FileSystemInfo(Independentsoft.Json.Parser.JsonObject json)
		{
			createdTime = json.GetDateTimeValue("createdDateTime");
			lastAccessedTime = json.GetDateTimeValue("lastAccessedDateTime");
			lastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");
		}
	}
}
