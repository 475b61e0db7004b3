/*
 * Font relief choices; the zero default is Embossed rather than None (2).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FontRelief
    {
        Embossed,
        Engraved,
        None
    }
}
