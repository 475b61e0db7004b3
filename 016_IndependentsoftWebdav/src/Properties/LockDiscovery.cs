/*
 * Names the lockdiscovery property and carries its active locks as an array, which is null until
 * set.
 */
namespace Independentsoft.Webdav.Properties
{
	public class LockDiscovery : WebdavProperty
	{
		private ActiveLock[] activeLock;

		public LockDiscovery()
		{
		}

		public ActiveLock[] ActiveLock
		{
			get{return activeLock;}
			set{this.activeLock = value;}
		}

		public static readonly string Name = "lockdiscovery";
	}
}
