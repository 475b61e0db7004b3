/*
 * Marks a GET request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class GetMethod : WebdavMethod
	{
		public GetMethod()
		{

		}

		public static readonly string MethodName = "GET";
	}
}
