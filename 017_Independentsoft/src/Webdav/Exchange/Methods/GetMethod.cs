/*
 * Declares the GET method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class GetMethod : WebdavMethod
    {
        public static readonly string MethodName = "GET";

        public GetMethod() : base()
        {
            
        }
    }
}
