/*
 * Base of the property types, giving them the shared DAV: namespace string.
 */
namespace Independentsoft.Webdav.Properties
{
	public abstract class WebdavProperty
	{	
		protected WebdavProperty()
		{

		}

		public static readonly string Namespace = "DAV:";
	}
}
