/*
 * Holds a restriction and an index base point for a page view, and writes them out as one
 * t:-prefixed request element.
 */
namespace Independentsoft.Exchange
{
	public class SeekToConditionPageItemView : PageView
    {
		private Restriction restriction;
		private IndexBasePoint basePoint;

		public SeekToConditionPageItemView()
		{
		}

		public SeekToConditionPageItemView(Restriction restriction)
		{
			this.restriction = restriction;
		}

		public SeekToConditionPageItemView(Restriction restriction, IndexBasePoint basePoint)
		{
			this.restriction = restriction;
			this.basePoint = basePoint;
		}

        internal override string ToString(string element)
        {
			// BasePoint is always written, even when never set. MaxEntriesReturned is written only
			// when above 0: with 10 the result is <t:E BasePoint="…" MaxEntriesReturned="10">,
			// followed by the restriction's XML if one is set, then </t:E>.
			string attributes = " BasePoint=\"" + Util.GetAttributeIndexBasePoint(basePoint) + "\"";

			if (MaxEntriesReturned > 0)
			{
				attributes += " MaxEntriesReturned=\"" + MaxEntriesReturned + "\"";
			}

			string xml = "<t:" + element + attributes + ">";

			if(restriction != null)
			{
				xml += "" + restriction.ToString() + "";
			}
			
			xml += "</t:" + element + ">";

			return xml;
		}

		public Restriction Restriction
		{
			get
			{
				return restriction;
			}
			set
			{
				restriction = value;
			}
		}

		public IndexBasePoint BasePoint
		{
			get
			{
				return basePoint;
			}
			set
			{
				basePoint = value;
			}
		}
	}
}
