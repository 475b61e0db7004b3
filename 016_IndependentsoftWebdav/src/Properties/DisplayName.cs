/*
 * Identifies the displayname property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class DisplayName : WebdavProperty
	{
		public DisplayName()
		{
		}

		public static readonly string Name = "displayname";
	}
}
