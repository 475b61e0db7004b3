namespace Independentsoft.Exchange
{
	/// <summary>Specifies the format for a response to an e-mail message. A ResponseItem instance is contained in a ResponseObject instance.</summary>
	public abstract class ResponseItem : Item
	{
		/// <summary>
		/// Null until set through the constructor, the property or an ItemId element in the
		/// server's XML; while null, ToXml writes no reference element.
		/// </summary>
		internal ItemId referenceItemId;

		/// <summary>Gets or sets the reference item identifier. The ItemId object identifies an item on a user's mailbox in Exchange Web Services (EWS).</summary>
		public ItemId ReferenceItemId
		{
			get { return referenceItemId; }
			set { referenceItemId = value; }
		}
	}
}
