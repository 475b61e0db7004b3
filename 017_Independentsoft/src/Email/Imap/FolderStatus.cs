/*
 * Holds a folder's message, recent and unseen counts plus its next UID and UID validity, as
 * read-only properties over internal fields.
 */
namespace Independentsoft.Email.Imap
{
	public class FolderStatus
	{
		internal int messageCount;
		internal int recentCount;
		internal int unseenCount;
		/// <summary>
		/// Both start at -1 and stay there until set.
		/// </summary>
		internal int nextUID = -1;
		internal long validityUID = -1;
		
		public int MessageCount
		{
			get
			{
				return messageCount;
			}
		}

		public int RecentCount
		{
			get
			{
				return recentCount;
			}
		}
		
		public int NextUID
		{
			get
			{
				return nextUID;
			}
		}

		public long ValidityUID
		{
			get
			{
				return validityUID;
			}
		}

		public int UnseenCount
		{
			get
			{
				return unseenCount;
			}
		}

		public FolderStatus()
        {

        }
	}
}
