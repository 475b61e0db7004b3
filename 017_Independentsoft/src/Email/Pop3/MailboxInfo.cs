/*
 * Read-only holder for a count and a size that are set only by the two-argument constructor and
 * are printed by ToString.
 */
namespace Independentsoft.Email.Pop3
{
	public class MailboxInfo
	{
		private int count;
		private long size;
		/// <summary>
		/// Leaves Count and Size at zero.
		/// </summary>
		public MailboxInfo()
		{
		}
		public MailboxInfo(int count, long size)
		{
			this.count = count;
			this.size = size;
		}
		public int Count
		{
			get
			{
				return this.count;
			}
		}
		public long Size
		{
			get
			{
				return this.size;
			}
		}
		public override string ToString()
		{
			return "MailboxInfo [Count=" + this.count + ", Size=" + this.size + "]";
		}
	}
}
