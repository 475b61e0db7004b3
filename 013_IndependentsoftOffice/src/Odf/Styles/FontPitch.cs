/*
 * Font pitch choices; None (2) follows Fixed (0) and Variable (1).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FontPitch
    {
        Fixed,
        Variable,
        None
    }
}
