/*
 * Repetition choices; the zero default is NoRepeat here, whereas in FillImageRenderingStyle it is
 * Repeat.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum Repetition
    {
        NoRepeat,
        Repeat,
        Stretch,
        None
    }
}
