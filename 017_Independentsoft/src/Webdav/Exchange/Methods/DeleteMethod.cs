/*
 * Declares the DELETE method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class DeleteMethod : WebdavMethod
    {
        public static readonly string MethodName = "DELETE";

        public DeleteMethod() : base()
        {
            
        }
    }
}
