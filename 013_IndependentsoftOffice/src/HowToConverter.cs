internal partial class HowToConverter
{
	/// <summary>
	/// Turns a color name read as text into the library's IndexedColor value, using an exact,
	/// case-sensitive match against a fixed table. ToString(IndexedColor) below does the reverse.
	/// The names and the enum members follow different spellings, so read each entry as written:
	/// "green" gives Lime, while the Green member is reached through "darkCyan".
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.IndexedColor ToIndexedColor(string value)
	{
		// A null value matches no case in a C# string switch, so it falls through to the None
		// result without throwing. The same happens for an empty string or a name in another case,
		// such as "Black".
		switch (value)
		{
			case "black":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Black; }
			case "white":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.White; }
			case "red":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Red; }
			case "green":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Lime; }
			// "darkGreen" yields the same member as "blue", so ToString turns that result back
			// into "blue", not "darkGreen". The same holds for the other pairs below that share a
			// member.
			case "darkGreen":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Blue; }
			case "blue":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Blue; }
			case "yellow":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Yellow; }
			case "magenta":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Magenta; }
			// Shares Magenta with "magenta", and ToString writes Magenta back as "magenta".
			case "darkRed":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Magenta; }
			case "cyan":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Cyan; }
			case "darkYellow":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Maroon; }
			case "darkCyan":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Green; }
			case "darkBlue":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Navy; }
			case "darkMagenta":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Olive; }
			case "lightGray":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Purple; }
			// Shares Purple with "lightGray", which is the text ToString writes for Purple. So
			// "lightGray2" is accepted on reading but is never produced on writing.
			case "lightGray2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Purple; }
			case "darkGray":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Teal; }
			// Shares Teal with "darkGray"; only "darkGray" comes back out of ToString.
			case "lightGray3":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Teal; }
			case "darkGray2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Silver; }
			case "gray":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Gray; }
			// This entry and those for "darkPurple", "salmon", "blue4" and "green2" map to members
			// spelled as Argb codes. ToString maps each of them back to the same name, so all five
			// round-trip.
			case "plum":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Argb009999FF; }
			case "plum2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Plum; }
			case "ivory":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.AntiqueWhite; }
			case "ivory2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.LightTurquoise; }
			case "darkPurple":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Argb00660066; }
			case "salmon":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Argb00FF8080; }
			case "blue4":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Argb000066CC; }
			case "turquoise":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.PowderBlue; }
			case "turquoise2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.SkyBlue; }
			case "lightGreen":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.LightGreen; }
			case "yellow4":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.LightYellow; }
			case "lightTurquoise":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.PaleBlue; }
			case "pink":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Rose; }
			case "lightPurple":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Lavender; }
			case "lightGray4":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Tan; }
			case "lightBlue":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.LightBlue; }
			case "turquoise3":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Aqua; }
			case "green2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Argb0099CC00; }
			case "gold":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Gold; }
			case "brightPink":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.LightOrange; }
			case "lightRed":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Orange; }
			case "blueGray":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.BlueGray; }
			case "gray35":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Gray40; }
			case "green6":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.DarkTeal; }
			case "green3":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.SeaGreen; }
			case "darkGray3":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.DarkGreen; }
			case "green4":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.OliveGreen; }
			case "brown":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Brown; }
			case "pink2":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Indigo; }
			case "blue5":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.Gray80; }
			// "gray65" and "gray15" map to the SystemForeground and SystemBackground members.
			// ToString reverses both, so each round-trips.
			case "gray65":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.SystemForeground; }
			case "gray15":
			{ return Independentsoft.Office.Spreadsheet.IndexedColor.SystemBackground; }
		}

		// Every text not in the table ends here as None, including null and "". A caller therefore
		// cannot tell an unknown name from a missing one by the result alone.
		return Independentsoft.Office.Spreadsheet.IndexedColor.None;
	}

	/// <summary>
	/// Writes the color name for an IndexedColor. Each member listed here has exactly one name, so
	/// any text this method returns reads back through ToIndexedColor as the same member; for
	/// example, Purple gives "lightGray", which gives Purple again.
	/// </summary>
	internal static string ToString(Independentsoft.Office.Spreadsheet.IndexedColor value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.IndexedColor.Black:
			{ return "black"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.White:
			{ return "white"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Red:
			{ return "red"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Lime:
			{ return "green"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Blue:
			{ return "blue"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Yellow:
			{ return "yellow"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Magenta:
			{ return "magenta"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Cyan:
			{ return "cyan"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Maroon:
			{ return "darkYellow"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Green:
			{ return "darkCyan"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Navy:
			{ return "darkBlue"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Olive:
			{ return "darkMagenta"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Purple:
			{ return "lightGray"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Teal:
			{ return "darkGray"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Silver:
			{ return "darkGray2"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Gray:
			{ return "gray"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Argb009999FF:
			{ return "plum"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Plum:
			{ return "plum2"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.AntiqueWhite:
			{ return "ivory"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.LightTurquoise:
			{ return "ivory2"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Argb00660066:
			{ return "darkPurple"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Argb00FF8080:
			{ return "salmon"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Argb000066CC:
			{ return "blue4"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.PowderBlue:
			{ return "turquoise"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.SkyBlue:
			{ return "turquoise2"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.LightGreen:
			{ return "lightGreen"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.LightYellow:
			{ return "yellow4"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.PaleBlue:
			{ return "lightTurquoise"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Rose:
			{ return "pink"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Lavender:
			{ return "lightPurple"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Tan:
			{ return "lightGray4"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.LightBlue:
			{ return "lightBlue"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Aqua:
			{ return "turquoise3"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Argb0099CC00:
			{ return "green2"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Gold:
			{ return "gold"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.LightOrange:
			{ return "brightPink"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Orange:
			{ return "lightRed"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.BlueGray:
			{ return "blueGray"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Gray40:
			{ return "gray35"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.DarkTeal:
			{ return "green6"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.SeaGreen:
			{ return "green3"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.DarkGreen:
			{ return "darkGray3"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.OliveGreen:
			{ return "green4"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Brown:
			{ return "brown"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Indigo:
			{ return "pink2"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.Gray80:
			{ return "blue5"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.SystemForeground:
			{ return "gray65"; }
			case Independentsoft.Office.Spreadsheet.IndexedColor.SystemBackground:
			{ return "gray15"; }
		}

		// None and any member without a case come out as an empty string, which ToIndexedColor
		// reads back as None.
		return "";
	}

	/// <summary>
	/// Reads the reconnection setting, which is either the word "asRequired" or one of the digits
	/// "1" and "0". Matching is exact, so "true", "01" or " 1" all give None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod ToReconnectionMethod(string value)
	{
		switch (value)
		{
			case "asRequired":
			{ return Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.AsRequired; }
			case "1":
			{ return Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.Always; }
			case "0":
			{ return Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.Never; }
		}

		// Null, empty and unknown text all end here as None.
		return Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.None;
	}

	/// <summary>
	/// The inverse of ToReconnectionMethod: AsRequired is written as a word, while Always and Never
	/// are written as digits.
	/// </summary>
	internal static string ToString(Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.AsRequired:
			{ return "asRequired"; }
			case Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.Always:
			{ return "1"; }
			case Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod.Never:
			{ return "0"; }
		}

		// None and any unlisted member produce "0", the same text as Never. A None written here
		// therefore reads back through ToReconnectionMethod as Never, not None.
		return "0";
	}

	/// <summary>
	/// Reads the credentials setting by an exact, case-sensitive match of "integrated", "prompt" or
	/// "stored". Anything else, null included, gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod ToCredentialsMethod(string value)
	{
		switch (value)
		{
			case "integrated":
			{ return Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.IntegratedAuthentication; }
			case "prompt":
			{ return Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.PromptCredentials; }
			case "stored":
			{ return Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.StoredCredentials; }
		}

		return Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.None;
	}

	/// <summary>
	/// The inverse of ToCredentialsMethod. C# chooses among the ToString overloads by the
	/// argument's enum type, so a caller gets this mapping only when passing a CredentialsMethod.
	/// </summary>
	internal static string ToString(Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.IntegratedAuthentication:
			{ return "integrated"; }
			case Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.PromptCredentials:
			{ return "prompt"; }
			case Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod.StoredCredentials:
			{ return "stored"; }
		}

		// None is written as "", which ToCredentialsMethod reads back as None, so every value of
		// this enum round-trips.
		return "";
	}

	/// <summary>
	/// Follows the same pattern as ToCredentialsMethod. The text "prompt" is accepted by both
	/// methods, and which enum it becomes depends only on which method the caller invokes.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Connections.ParameterType ToParameterType(string value)
	{
		switch (value)
		{
			case "cell":
			{ return Independentsoft.Office.Spreadsheet.Connections.ParameterType.Cell; }
			case "prompt":
			{ return Independentsoft.Office.Spreadsheet.Connections.ParameterType.Prompt; }
			case "value":
			{ return Independentsoft.Office.Spreadsheet.Connections.ParameterType.Value; }
		}

		return Independentsoft.Office.Spreadsheet.Connections.ParameterType.None;
	}

	/// <summary>
	/// Writes "cell", "prompt" or "value"; None gives "", which ToParameterType reads back as None.
	/// </summary>
	internal static string ToString(Independentsoft.Office.Spreadsheet.Connections.ParameterType value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.Connections.ParameterType.Cell:
			{ return "cell"; }
			case Independentsoft.Office.Spreadsheet.Connections.ParameterType.Prompt:
			{ return "prompt"; }
			case Independentsoft.Office.Spreadsheet.Connections.ParameterType.Value:
			{ return "value"; }
		}

		return "";
	}

	/// <summary>
	/// Only two formatting names are known, and "rtf" is the text form of RichText. Any other text,
	/// including null, gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling ToHtmlFormattingHandling(string value)
	{
		switch (value)
		{
			case "all":
			{ return Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling.All; }
			case "rtf":
			{ return Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling.RichText; }
		}

		return Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling.None;
	}

	internal static string ToString(Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling.All:
			{ return "all"; }
			case Independentsoft.Office.Spreadsheet.Connections.HtmlFormattingHandling.RichText:
			{ return "rtf"; }
		}

		return "";
	}

	/// <summary>
	/// Reads a revision action. The text for Delete is the short form "del", so "delete" is not
	/// recognized and gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Revisions.RevisionAction ToRevisionAction(string value)
	{
		switch (value)
		{
			case "add":
			{ return Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Add; }
			case "del":
			{ return Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Delete; }
		}

		return Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.None;
	}

	/// <summary>
	/// Writes "add" or "del"; None yields "", which keeps the round trip with ToRevisionAction
	/// intact.
	/// </summary>
	internal static string ToString(Independentsoft.Office.Spreadsheet.Revisions.RevisionAction value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Add:
			{ return "add"; }
			case Independentsoft.Office.Spreadsheet.Revisions.RevisionAction.Delete:
			{ return "del"; }
		}

		return "";
	}

	/// <summary>
	/// Reads the EditAs mode. The text "twoCell" is singular while the member is TwoCells, so the
	/// text "twoCells" does not match and gives None.
	/// </summary>
	internal static Independentsoft.Office.Spreadsheet.Drawing.EditAs ToEditAs(string value)
	{
		switch (value)
		{
			case "absolute":
			{ return Independentsoft.Office.Spreadsheet.Drawing.EditAs.Absolute; }
			case "oneCell":
			{ return Independentsoft.Office.Spreadsheet.Drawing.EditAs.OneCell; }
			case "twoCell":
			{ return Independentsoft.Office.Spreadsheet.Drawing.EditAs.TwoCells; }
		}

		return Independentsoft.Office.Spreadsheet.Drawing.EditAs.None;
	}

	/// <summary>
	/// The inverse of ToEditAs: it writes "twoCell" for TwoCells, and "" for None or any member
	/// without a case, which ToEditAs reads back as None.
	/// </summary>
	internal static string ToString(Independentsoft.Office.Spreadsheet.Drawing.EditAs value)
	{
		switch (value)
		{
			case Independentsoft.Office.Spreadsheet.Drawing.EditAs.Absolute:
			{ return "absolute"; }
			case Independentsoft.Office.Spreadsheet.Drawing.EditAs.OneCell:
			{ return "oneCell"; }
			case Independentsoft.Office.Spreadsheet.Drawing.EditAs.TwoCells:
			{ return "twoCell"; }
		}

		return "";
	}
};
