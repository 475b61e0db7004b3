/*
 * Lists the table centering choices, horizontal, vertical or both; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TableCentering
    {
        NotSet,
        Horizontal,
        Vertical,
        Both,
        None
    }
}
