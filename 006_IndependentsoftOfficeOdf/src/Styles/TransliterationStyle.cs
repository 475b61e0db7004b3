/*
 * Lists the transliteration styles, short, medium or long; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TransliterationStyle
    {
        NotSet,
        Short,
        Medium,
        Long,
        None
    }
}
