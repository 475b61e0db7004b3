/*
 * Wraps a List of Rule objects as a dgm:ruleLst element: Clone and ToString visit the entries in
 * list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Defines a list of rules that govern the automated layout of diagrams. 
    /// </summary>
    public class RuleList : List<Rule>, IElement, ILayoutNodeElement
    {
		IElement IElement.Clone()
		{
			return Clone();
		}

		ILayoutNodeElement ILayoutNodeElement.Clone()
		{
			return Clone();
		}

        /// <summary>
        /// Null entries are dropped, so the clone can hold fewer items than this list; each kept
        /// rule is copied through Rule.Clone.
        /// </summary>
        public RuleList Clone()
        {
            RuleList ruleList = new RuleList();

            for (int i = 0; i < Count; i++)
            {
                Rule rule = this[i];

                if (rule != null)
	            {
                  ruleList.Add(rule.Clone());
	            }
            }

            return ruleList;
		}

		public override string ToString()
		{
			string xml = "<dgm:ruleLst>";

			for(int i = 0; i < Count; i++)
			{
				xml += this[i].ToString();
			}

			xml += "</dgm:ruleLst>";

			return xml;
		}
    }
}
