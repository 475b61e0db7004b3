/*
 * Lists the punctuation wrap choices; NotSet is zero and so the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PunctuationWrap
    {
        NotSet,
        Simple,
        Hanging,
        None
    }
}
