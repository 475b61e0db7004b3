/*
 * Marks a HEAD request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class HeadMethod : WebdavMethod
	{
		public HeadMethod()
		{

		}

		public static readonly string MethodName = "HEAD";
	}
}
