/*
 * Identifies the getcontentlanguage property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class GetContentLanguage : WebdavProperty
	{
		public GetContentLanguage()
		{
		}

		public static readonly string Name = "getcontentlanguage";
	}
}
