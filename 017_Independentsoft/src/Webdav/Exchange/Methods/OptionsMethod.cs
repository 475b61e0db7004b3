/*
 * Declares the OPTIONS method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class OptionsMethod : WebdavMethod
    {
        public static readonly string MethodName = "OPTIONS";

        public OptionsMethod() : base()
        {
            
        }
    }
}
