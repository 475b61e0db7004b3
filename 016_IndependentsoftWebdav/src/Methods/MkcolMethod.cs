/*
 * Marks an MKCOL request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class MkcolMethod : WebdavMethod
	{
		public MkcolMethod()
		{

		}

		public static readonly string MethodName = "MKCOL";
	}
}
