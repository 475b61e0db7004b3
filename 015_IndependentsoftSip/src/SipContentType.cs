namespace Independentsoft.Sip
{
	/// <summary>
	/// Content types of the message bodies the client builds.
	/// </summary>
	public class SipContentType
	{
		/// <summary>
		/// Presence Information Data Format (RFC 3863), the body of a presence PUBLISH or NOTIFY.
		/// </summary>
		public const string Pidf = "application/pidf+xml";

		private SipContentType()
		{
		}
	}
}
