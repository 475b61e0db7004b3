/*
 * Declares the MOVE method as a WebdavMethod subclass with only its verb constant.
 */
namespace Independentsoft.Webdav.Exchange.Methods
{
    public class MoveMethod : WebdavMethod
    {
        public static readonly string MethodName = "MOVE";

        public MoveMethod() : base()
        {

        }
    }
}
