// MailFolder.cs parses its well-known folder name through Enum.ParseStringValue, which the repo does not hold; in the
// Mails namespace this class comes before System.Enum. Same text rule as the other enum converters (EnumText).
namespace Independentsoft.Graph.Mails
{
	internal static class Enum
	{
		internal static StandardMailboxFolder ParseStringValue(string value)
		{
			return EnumText.Parse<StandardMailboxFolder>(value);
		}
	}
}
