/*
 * Names the supportedlock property and carries its lock entries as an array, which is null until
 * set.
 */
namespace Independentsoft.Webdav.Properties
{
	public class SupportedLock : WebdavProperty
	{
		private LockEntry[] lockEntry;

		public SupportedLock()
		{
		}

		public LockEntry[] LockEntry
		{
			get{return lockEntry;}
			set{this.lockEntry = value;}
		}

		public static readonly string Name = "supportedlock";
	}
}
