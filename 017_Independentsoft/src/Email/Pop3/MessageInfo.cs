/*
 * Read-only record of an index plus either a size or a unique ID, depending on which constructor
 * built it, since no member changes the fields afterward.
 */
using System;
namespace Independentsoft.Email.Pop3
{
	public class MessageInfo
	{
		private int index;
		private long size;
		private string uniqueID;
		public MessageInfo()
		{
		}
		public MessageInfo(int index, long size)
		{
			this.index = index;
			this.size = size;
		}
		public override string ToString()
		{
			return "MessageInfo [Index=" + this.index + ", Size=" + this.size + ", UniqueID=" + this.uniqueID + "]";
		}
		/// <summary>
		/// Size stays zero here; the (index, size) constructor instead leaves UniqueID null, which
		/// ToString prints as empty text.
		/// </summary>
		public MessageInfo(int index, string uniqueID)
		{
			this.index = index;
			this.uniqueID = uniqueID;
		}
		public int Index
		{
			get
			{
				return this.index;
			}
		}
		public long Size
		{
			get
			{
				return this.size;
			}
		}
		public string UniqueID
		{
			get
			{
				return this.uniqueID;
			}
		}
	}
}
