/*
 * Marks a POST request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class PostMethod : WebdavMethod
	{
		public PostMethod()
		{

		}

		public static readonly string MethodName = "POST";
	}
}
