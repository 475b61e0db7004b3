/*
 * Marks an OPTIONS request; the type adds only its static method name.
 */
namespace Independentsoft.Webdav.Methods
{
	public class OptionsMethod : WebdavMethod
	{
		public OptionsMethod()
		{

		}

		public static readonly string MethodName = "OPTIONS";
	}
}
