/*
 * Identifies the resourcetype property by its static name; instances carry no value.
 */
namespace Independentsoft.Webdav.Properties
{
	public class ResourceType : WebdavProperty
	{
		public ResourceType()
		{
		}

		public static readonly string Name = "resourcetype";
	}
}
