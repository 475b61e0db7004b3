namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: values of the Prefer header that the batch property requests send.
    /// </summary>
    internal class Preference
    {
        internal const string ReturnMinimal = "return-minimal";
        internal const string ReturnRepresentation = "return-representation";
    }
}
