/*
 * Page usage choices; All is 0, Mirrored 3 and None 4.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PageUsage
    {
        All,
        Left,
        Right,
        Mirrored,
        None
    }
}
