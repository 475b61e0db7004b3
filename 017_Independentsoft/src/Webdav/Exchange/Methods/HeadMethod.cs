/*
 * Declares the HEAD method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class HeadMethod : WebdavMethod
    {
        public static readonly string MethodName = "HEAD";

        public HeadMethod() : base()
        {
            
        }
    }
}
