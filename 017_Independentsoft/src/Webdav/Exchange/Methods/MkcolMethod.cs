/*
 * Declares the MKCOL method as a WebdavMethod subclass that adds only its verb name as a constant.
 */
using Independentsoft.Webdav.Exchange;

namespace Independentsoft.Webdav.Exchange.Methods
{
    public class MkcolMethod : WebdavMethod
    {       
        public static readonly string MethodName = "MKCOL";

        public MkcolMethod() : base()
        {
            
        }
    }
}
