/*
 * Declares the POLL method as a WebdavMethod subclass that adds only its verb name constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class PollMethod : WebdavMethod
    {
        public static readonly string MethodName = "POLL";

        public PollMethod() : base()
        {
            
        }
    }
}
