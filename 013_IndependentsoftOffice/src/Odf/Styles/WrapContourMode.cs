/*
 * Contour wrap modes Full and Outside, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WrapContourMode
    {
        Full,
        Outside,
        None
    }
}
