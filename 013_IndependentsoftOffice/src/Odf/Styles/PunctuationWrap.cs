/*
 * Punctuation wrap choices Simple and Hanging, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PunctuationWrap
    {
        Simple,
        Hanging,
        None
    }
}
