/*
 * Supplies the WebDAV Depth header values "0", "1" and "infinity" as shared constants.
 */
namespace Independentsoft.Webdav
{
    public class Depth
    {
        public static readonly string Zero = "0";
        public static readonly string One = "1";
        public static readonly string Infinity = "infinity";

        public Depth()
        {
        }
    }
}
