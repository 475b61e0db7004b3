using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a meeting response item.
	/// </summary>
	public abstract class ResponseItem : Item
	{
		/// <summary>
		/// Set by the public constructor, the property setter, or the parser when it meets a
		/// t:ReferenceItemId element; null until then.
		/// </summary>
		internal ItemId referenceItemId;

		/// <summary>
		/// Gets or sets reference item identifier.
		/// </summary>
		public ItemId ReferenceItemId
		{
			get
			{
				return referenceItemId;
			}

			set
			{
				referenceItemId = value;
			}
		}
	}
}
