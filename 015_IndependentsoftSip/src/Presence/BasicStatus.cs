/*
 * Lists presence basic status values, offering None beside Open and Closed.
 */
namespace Independentsoft.Sip.Presence
{
	public enum BasicStatus
	{
		Open, 
		Closed,
		None
	}
}
