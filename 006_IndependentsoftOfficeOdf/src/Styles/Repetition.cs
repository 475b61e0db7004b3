/*
 * Lists the repeat, stretch and no-repeat choices, with NotSet as the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum Repetition
    {
        NotSet,
        NoRepeat,
        Repeat,
        Stretch,
        None
    }
}
