/*
 * Identifies the getlastmodified property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class GetLastModified : WebdavProperty
	{
		public GetLastModified()
		{
		}

		public static readonly string Name = "getlastmodified";
	}
}
