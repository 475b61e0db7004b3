/*
 * A list of Rule objects that clones itself entry by entry and writes itself as a rules element
 * holding each rule's XML in list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
	public class RuleList : List<Rule>, IElement, ILayoutNodeElement
	{
		public RuleList()
		{

		}

		/// <summary>
		/// Both interface Clone methods forward to the typed Clone.
		/// </summary>
		IElement IElement.Clone()
		{
			return Clone();
		}

		ILayoutNodeElement ILayoutNodeElement.Clone()
		{
			return Clone();
		}

		public RuleList Clone()
		{
			RuleList copy = new RuleList();

			for (int i = 0; i < Count; i++)
			{
				Rule item = this[i];

				// Null entries are skipped, so the copy can be shorter than the source.
				if (item != null)
				{
					copy.Add(item.Clone());
				}
			}

			return copy;
		}

		public override string ToString()
		{
			string content = "<rules>";

			for (int i = 0; i < Count; i++)
			{
				content += this[i].ToString();
			}

			content += "</rules>";

			return content;
		}

	}
}
