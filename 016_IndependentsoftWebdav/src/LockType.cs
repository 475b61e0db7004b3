/*
 * Holds the string "write" as the only lock type this class provides.
 */
namespace Independentsoft.Webdav
{
	public class LockType
	{
        public LockType()
	    {
	        	
	    }
        public static readonly string Write = "write";
	}
}
