/*
 * List level positioning modes; LabelAlignment is the zero default and None is 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ListLevelPositionAndSpaceMode
    {
        LabelAlignment,
        LabelWidthAndPosition,
        None
    }
}
