namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Browser support levels; Version3And4 (2) is a member of its own, not a combination of the
    /// other two.
    /// </summary>
    public enum WebBrowserSupport
    {
        Version3,
        Version4,
        Version3And4,
        None
    }
}
