/*
 * Marks a DELETE request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class DeleteMethod : WebdavMethod
	{
		public DeleteMethod()
		{

		}

		public static readonly string MethodName = "DELETE";
	}
}
