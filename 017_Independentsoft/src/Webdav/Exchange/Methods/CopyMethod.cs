/*
 * Declares the COPY method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class CopyMethod : WebdavMethod
    {
        public static readonly string MethodName = "COPY";

        public CopyMethod() : base()
        {
            
        }
    }
}
