/*
 * Label arrangement choices; SideBySide is the zero default and None is 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LabelArrangement
    {
        SideBySide,
        StaggerEven,
        StaggerOdd,
        None
    }
}
