/*
 * Identifies the getcontentlength property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class GetContentLength : WebdavProperty
	{
		public GetContentLength()
		{
		}

		public static readonly string Name = "getcontentlength";
	}
}
