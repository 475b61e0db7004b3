/*
 * Lists the SDP encryption key methods: clear, base64, URI or prompt.
 */
namespace Independentsoft.Sip.Sdp
{
	public enum EncryptionMethod
	{
		Clear,
		Base64,
		Uri,
		Prompt
	}
}
