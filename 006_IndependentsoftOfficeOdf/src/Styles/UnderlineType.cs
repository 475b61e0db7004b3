/*
 * Lists the underline types, single or double; NotSet is the zero default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum UnderlineType
    {
        NotSet,
        Single,
        Double,
        None
    }
}
