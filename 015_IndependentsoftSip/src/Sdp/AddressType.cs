/*
 * Distinguishes SDP connection address types between IPv4 and IPv6.
 */
namespace Independentsoft.Sip.Sdp
{
	public enum AddressType
	{
		InternetProtocolVersion4, 
		InternetProtocolVersion6
	}
}
