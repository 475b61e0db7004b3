/*
 * Declares the POST method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class PostMethod : WebdavMethod
    {
        public static readonly string MethodName = "POST";

        public PostMethod() : base()
        {
            
        }
    }
}
