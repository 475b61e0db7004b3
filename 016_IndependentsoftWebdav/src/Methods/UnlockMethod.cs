/*
 * Marks an UNLOCK request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class UnlockMethod : WebdavMethod
	{
		public UnlockMethod()
		{
		}

		public static readonly string MethodName = "UNLOCK";
	}
}
