/*
 * Identifies the creationdate property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class CreationDate : WebdavProperty
	{
		public CreationDate()
		{
		}

		public static readonly string Name = "creationdate";
	}
}
