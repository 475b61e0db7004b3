/*
 * Theme color references without ThemeColor's Background and Text members; the zero default is
 * Accent1, with None last.
 */
namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Theme color reference.
	/// </summary>
    public enum ThemeColorReference
    {
        Accent1,
        Accent2,
        Accent3,
        Accent4,
        Accent5,
        Accent6,
        Dark1,
        Dark2,
        FollowedHyperlink,
        Hyperlink,
        Light1,
        Light2,
        None
    }
}
