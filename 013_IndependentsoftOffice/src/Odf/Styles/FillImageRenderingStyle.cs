/*
 * Fill image rendering choices; None is 3, while the zero default is Repeat.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FillImageRenderingStyle
    {
        Repeat,
        NoRepeat,
        Stretch,
        None
    }
}
