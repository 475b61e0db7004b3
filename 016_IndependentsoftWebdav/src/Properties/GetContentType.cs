/*
 * Identifies the getcontenttype property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class GetContentType : WebdavProperty
	{
		public GetContentType()
		{
		}

		public static readonly string Name = "getcontenttype";
	}
}
