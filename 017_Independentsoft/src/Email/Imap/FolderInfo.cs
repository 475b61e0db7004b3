/*
 * Holds folder details as read-only properties over internal fields: message and recent counts,
 * flags and permanent flags, first unseen message, next UID, UID validity and a read-only marker.
 */
using System;

namespace Independentsoft.Email.Imap
{
	public class FolderInfo
	{	
		internal int messageCount;
		internal int recentCount;
		internal string[] flags;
		internal string[] permanentFlags;
		/// <summary>
		/// These three start at -1, and the getters return -1 until code in the assembly sets them.
		/// </summary>
		internal int firstUnseenMessage = -1;
		internal int nextUID = -1;
		internal long validityUID = -1;
		internal bool isReadOnly;
		
		public	int MessageCount
		{
			get
			{
				return messageCount;
			}
		}

		public	int RecentCount
		{
			get
			{
				return recentCount;
			}
		}

		public	string[] Flags
		{
			get
			{
				return flags;
			}
		}

		public	string[] PermanentFlags
		{
			get
			{
				return permanentFlags;
			}
		}

		public	int FirstUnseenMessage
		{
			get
			{
				return firstUnseenMessage;
			}
		}

		public	int NextUID
		{
			get
			{
				return nextUID;
			}
		}

		public	long ValidityUID
		{
			get
			{
				return validityUID;
			}
		}

		public	bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
		}

		public FolderInfo()
        {

        }
	}
}
