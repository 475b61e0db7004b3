/*
 * Script types; Ignore (3) is a real choice, distinct from None (4).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ScriptType
    {
        Latin,
        Asian,
        Complex,
        Ignore,
        None
    }
}
