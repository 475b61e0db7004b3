/*
 * Lists the alignment sources, fix or value type; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAlignmentSource
    {
        NotSet,
        Fix,
        ValueType,
        None
    }
}
