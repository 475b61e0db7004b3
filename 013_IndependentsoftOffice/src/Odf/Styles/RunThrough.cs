/*
 * Run-through choices Foreground and Background, plus None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RunThrough
    {
        Foreground,
        Background,
        None
    }
}
