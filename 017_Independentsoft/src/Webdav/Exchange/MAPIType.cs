namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: MAPI property type codes (hexadecimal, as in a property tag)
    /// that the property catalogues pass with their names.
    /// </summary>
    internal class MAPIType
    {
        internal const string PT_BOOLEAN = "000B";
        internal const string PT_TSTRING = "001E";
        internal const string PT_UNICODE = "001F";
        internal const string PT_BINARY = "0102";
        internal const string PT_MV_STRING = "101E";
    }
}
