// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum CategoryColor
	{
		Red,
		Orange,
		Peach,
		Yellow,
		Green,
		Teal,
		Olive,
		Blue,
		Purple,
		Maroon,
		Steel,
		DarkSteel,
		Gray,
		DarkGray,
		Black,
		DarkRed,
		DarkOrange,
		DarkPeach,
		DarkYellow,
		DarkGreen,
		DarkTeal,
		DarkOlive,
		DarkBlue,
		DarkPurple,
		DarkMaroon,
		None
	}
}
