/*
 * Lists the script types; NotSet is zero and is a separate member from None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ScriptType
    {
        NotSet,
        Latin,
        Asian,
        Complex,
        Ignore,
        None
    }
}
