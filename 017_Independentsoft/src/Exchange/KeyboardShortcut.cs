// Missing in every copy: written from its callers (Category reads and writes it).
namespace Independentsoft.Exchange
{
	public enum KeyboardShortcut
	{
		None
	}
}
