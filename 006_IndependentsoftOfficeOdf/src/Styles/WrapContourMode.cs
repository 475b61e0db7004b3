/*
 * Lists the contour wrap modes, full or outside; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WrapContourMode
    {
        NotSet,
        Full,
        Outside,
        None
    }
}
