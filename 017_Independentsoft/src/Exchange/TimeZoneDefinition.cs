/*
 * Reads a time zone definition from an Exchange Web Services XML stream and writes it back as XML.
 * The constructor receives a reader on the definition's start element. It takes the Id and Name
 * attributes, then collects Period, TransitionsGroup and Transition children from their container
 * elements until it reaches the closing tag the caller names. ToXml rebuilds the element under any
 * tag name and writes a container only when its list has entries. The lists are created empty with
 * the object and returned directly by the properties, so items added through the properties appear
 * in later ToXml output.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Describes a time zone and the transitions between normal and daylight saving time.
    /// </summary> 
    public class TimeZoneDefinition
    {
        /// <summary>
        /// Stays null when the Id attribute is absent, and ToXml then leaves the attribute out.
        /// </summary>
        private string id;
        private string name;
        private IList<Period> periods = new List<Period>();
        private IList<TransitionsGroup> transitionsGroups = new List<TransitionsGroup>();
        private IList<Transition> transitions = new List<Transition>();

        /// <summary>
        /// Leaves both attributes null and all lists empty, so ToXml on such an instance yields
        /// only an opening and a closing tag.
        /// </summary>
        internal TimeZoneDefinition()
        {
        }

        /// <summary>
        /// parentName is the local name of the element the reader is on. Parse stops at that
        /// element's end tag, so the same code can read a definition wrapped in any tag name.
        /// </summary>
        internal TimeZoneDefinition(XmlTextReader reader, string parentName)
        {
            Parse(reader, parentName);
        }

        private void Parse(XmlTextReader reader, string parentName)
        {
            // Attributes are read before any Read call, while the reader is still on the start
            // element. GetAttribute returns null for a missing attribute.
            id = reader.GetAttribute("Id");
            name = reader.GetAttribute("Name");

            // A self-closing element has no children and no end tag, so skipping the loop keeps
            // the reader from running on into following siblings.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        // Each container has its own inner loop that consumes nodes up to the
                        // container's closing tag. The outer loop then goes on from there, so the
                        // containers are picked up one after another as they are met.
                        if (reader.LocalName == "Periods" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            while (true)
                            {
                                if (reader.IsStartElement())
                                {
                                    if (reader.LocalName == "Period" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        // The Period constructor takes the reader. Whatever node
                                        // it stops on is checked for the Periods end tag before
                                        // the loop reads on.
                                        Period period = new Period(reader);
                                        periods.Add(period);
                                    }
                                }

                                if (reader.LocalName == "Periods" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    // An empty <Periods/> has no end tag, so for that form the
                                    // IsEmptyElement test is the only exit. Otherwise the loop
                                    // ends on </Periods>.
                                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                }

                                reader.Read();
                            }
                        }

                        // This test is separate rather than chained with else. After a container
                        // loop ends, the reader sits on that container's end tag, which is not a
                        // start element, so the following tests simply fall through.
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "TransitionsGroups" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                while (true)
                                {
                                    if (reader.IsStartElement())
                                    {
                                        if (reader.LocalName == "TransitionsGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                        {
                                            TransitionsGroup transitionsGroup = new TransitionsGroup(reader);
                                            transitionsGroups.Add(transitionsGroup);
                                        }
                                    }

                                    if (reader.LocalName == "TransitionsGroups" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }
                        }

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Transitions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                while (true)
                                {
                                    if (reader.IsStartElement())
                                    {
                                        if (reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                        {
                                            Transition transition = new Transition(reader);
                                            transitions.Add(transition);
                                        }
                                    }

                                    if (reader.LocalName == "Transitions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }
                        }
                    }

                    // Only the end tag or empty form of the element named by parentName, in the
                    // types namespace, ends parsing. For example, with parentName
                    // "TimeZoneDefinition", reaching </TimeZoneDefinition> stops the loop with the
                    // reader left on that tag.
                    if (reader.LocalName == parentName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// tagName is written exactly as given, while Id and Name go through Util.EscapeXml.
        /// Example: id "W", name null, one period and no groups or transitions gives &lt;tag
        /// Id="W"&gt;&lt;t:Periods&gt;…&lt;/t:Periods&gt;&lt;/tag&gt;, where the dots are the
        /// period's own ToString text.
        /// </summary>
        internal string ToXml(string tagName)
        {
            string xml = "<" + tagName;

            if (id != null)
            {
                xml += " Id=\"" + Util.EscapeXml(id) + "\"";
            }

            if (name != null)
            {
                xml += " Name=\"" + Util.EscapeXml(name) + "\"";
            }

            string elements = "";

            // An empty list produces no container element at all, not an empty one.
            if (periods.Count > 0)
            {
                elements += "<t:Periods>";

                for (int i = 0; i < periods.Count; i++)
                {
                    elements += periods[i].ToString();
                }

                elements += "</t:Periods>";
            }

            if (transitionsGroups.Count > 0)
            {
                elements += "<t:TransitionsGroups>";

                for (int i = 0; i < transitionsGroups.Count; i++)
                {
                    elements += transitionsGroups[i].ToString();
                }

                elements += "</t:TransitionsGroups>";
            }

            if (transitions.Count > 0)
            {
                elements += "<t:Transitions>";

                for (int i = 0; i < transitions.Count; i++)
                {
                    elements += transitions[i].ToString();
                }

                elements += "</t:Transitions>";
            }

            // The element is always closed with a separate end tag, even when no child elements
            // were added.
            xml += ">" + elements + "</" + tagName + ">";

            return xml;
        }

        /// <summary>
        /// Gets unique identifier of the time zone.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Gets the name of the time zone. 
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets the time periods related to the time zone.
        /// </summary> 
        public IList<Period> Periods
        {
            get
            {
                return periods;
            }
        }

        /// <summary>
        /// Gets the logical groupings of transitions.
        /// </summary>
        public IList<TransitionsGroup> TransitionsGroups
        {
            get
            {
                return transitionsGroups;
            }
        }

        /// <summary>
        /// Gets rules that determine the conditions under which the time zone transitions from one period to another.
        /// </summary>
        public IList<Transition> Transitons
        {
            get
            {
                return transitions;
            }
        }
    }
}
