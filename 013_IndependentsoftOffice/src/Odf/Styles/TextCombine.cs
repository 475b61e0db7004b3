/*
 * Text combine choices Letters and Lines, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextCombine
    {
        Letters,
        Lines,
        None
    }
}
