/*
 * Holds the SDP network types, with Internet as its only member.
 */
namespace Independentsoft.Sip.Sdp
{
	public enum NetworkType
	{
		Internet	
	}
}
