/*
 * Identifies the getetag property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class GetETag : WebdavProperty
	{
		public GetETag()
		{
		}

		public static readonly string Name = "getetag";
	}
}
