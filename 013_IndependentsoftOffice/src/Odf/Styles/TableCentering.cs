/*
 * Table centering choices Horizontal, Vertical and Both, with None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TableCentering
    {
        Horizontal,
        Vertical,
        Both,
        None
    }
}
