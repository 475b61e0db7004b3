/*
 * Theme colors in alphabetical order; None sits at ordinal 14, and the zero default is Accent1.
 */
namespace Independentsoft.Office.Word
{
	public enum ThemeColor
   {
	   Accent1,
	   Accent2,
	   Accent3,
	   Accent4,
	   Accent5,
	   Accent6,
	   Background1,
	   Background2,
	   Dark1,
	   Dark2,
	   FollowedHyperlink,
	   Hyperlink,
	   Light1,
	   Light2,
	   None,
	   Text1,
	   Text2
   }
}
