/*
 * Format source choices Fixed and Language, plus None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FormatSource
    {
        Fixed,
        Language,
        None
    }
}
