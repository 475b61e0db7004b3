/*
 * Lists the foreground and background run-through choices; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RunThrough
    {
        NotSet,
        Foreground,
        Background,
        None
    }
}
