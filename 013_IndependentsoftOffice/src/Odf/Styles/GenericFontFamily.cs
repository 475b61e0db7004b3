/*
 * Six generic font families plus None (6); the zero default is Roman.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum GenericFontFamily
    {
        Roman,
        Swiss,
        Modern,
        Decorative,
        Script,
        System,
        None
    }
}
