/*
 * Marks a PUT request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class PutMethod : WebdavMethod
	{
		public PutMethod()
		{
		}

		public static readonly string MethodName = "PUT";
	}
}
