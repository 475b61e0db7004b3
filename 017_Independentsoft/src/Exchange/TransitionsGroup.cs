using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a logical grouping of transitions that define a time zone. A collection of transition objects that describe the time during the year that the time zone changes from standard to daylight saving
    /// </summary> 
    public class TransitionsGroup
    {
        private string id;
        private IList<Transition> transitions = new List<Transition>();

        internal TransitionsGroup()
        {
        }

        internal TransitionsGroup(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader starts on the TransitionsGroup element itself, so the first pass reads its Id
        /// and then moves into the children; parsing ends on the matching end tag or right away for
        /// an empty element.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            Transition transition = null;
            id = reader.GetAttribute("Id");

            do
            {
                if (reader.IsStartElement())
                {
                    // A plain Transition and the three derived transition kinds all go into one
                    // list in document order; child elements with any other name are skipped
                    // without error.
                    if (reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        transition = new Transition(reader);
                        transitions.Add(transition);
                    }
                    else if (reader.LocalName == "AbsoluteDateTransition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        AbsoluteDateTransition absoluteDateTransition = new AbsoluteDateTransition(reader);
                        transitions.Add(absoluteDateTransition);
                    }
                    else if (reader.LocalName == "RecurringDateTransition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        RecurringDateTransition recurringDateTransition = new RecurringDateTransition(reader);
                        transitions.Add(recurringDateTransition);
                    }
                    else if (reader.LocalName == "RecurringDayTransition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        RecurringDayTransition recurringDayTransition = new RecurringDayTransition(reader);
                        transitions.Add(recurringDayTransition);
                    }
                }

                if (reader.LocalName == "TransitionsGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
            while (true);
        }

        /// <summary>
        /// Gets identity of the transitions group.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Gets the rules that determine the conditions under which the time zone transitions from the daylight saving period to the standard period.
        /// </summary>
        public IList<Transition> Transitions
        {
            get
            {
                return transitions;
            }
        }

        /// <summary>
        /// Converts this object to its XML representation.
        /// </summary>
        /// <returns>The XML representation of this object.</returns>
        public override string ToString()
        {
            string xml = "<t:TransitionsGroup";

            if (id != null)
            {
                xml += " Id=\"" + Util.EscapeXml(id) + "\"";
            }

            xml += ">";

            int i;

            // Transitions are written in list order, so a parsed group is written back in the
            // order the server sent it.
            if (transitions.Count > 0)
            {
                for (i = 0; i < transitions.Count; i++)
                {
                    xml += transitions[i].ToString();
                }
            }

            xml += "</t:TransitionsGroup>";

            return xml;
        }
    }
}
