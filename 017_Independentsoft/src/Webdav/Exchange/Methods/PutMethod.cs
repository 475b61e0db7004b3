/*
 * Declares the PUT method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class PutMethod : WebdavMethod
    {
        public static readonly string MethodName = "PUT";

        public PutMethod() : base()
        {
            
        }
    }
}
