using Independentsoft.Webdav;
using Independentsoft.Webdav.Exchange;

namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Represents a resource on the Exchange Web Store.
	/// </summary>
	public partial class Resource
	{
		#region Methods

		#region public Independentsoft.Msg.Message GetMessageFile(string itemUrl, PropertyName[] customPropertyNames)
		/// <summary>
		/// Fetches the message item.
		/// </summary>
		/// <param name="itemUrl">The URL of the message item.</param>
		/// <param name="customPropertyNames">Additional properties to fetch, or null.</param>
		public Independentsoft.Msg.Message GetMessageFile(string itemUrl, PropertyName[] customPropertyNames)
		{
			// Passes both arguments through unchanged, so a null customPropertyNames reaches
			// LoadMessageFile as null; this public method adds no checks of its own on the URL or
			// the property list.
			return ToMessage(itemUrl, customPropertyNames);
		}
		#endregion

		#endregion

	}
}
