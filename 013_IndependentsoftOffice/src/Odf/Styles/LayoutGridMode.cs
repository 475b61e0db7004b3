/*
 * Layout grid modes Line and Both, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LayoutGridMode
    {
        Line,
        Both,
        None
    }
}
