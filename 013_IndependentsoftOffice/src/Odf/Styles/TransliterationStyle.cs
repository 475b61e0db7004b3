/*
 * Transliteration styles Short, Medium and Long, plus None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TransliterationStyle
    {
        Short,
        Medium,
        Long,
        None
    }
}
