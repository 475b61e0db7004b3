/*
 * Holds a calendar's permission list and a list of string entries, read from an Exchange Web
 * Services XML stream and written back as an XML fragment. The internal constructor passes a
 * reader to Parse, which walks nodes until the CalendarPermissionSet element closes, building a
 * CalendarPermission for each child of Permissions and collecting the text of each Entry. ToString
 * emits the same structure, omitting empty lists and null items. The public properties return the
 * live lists, so callers change the set by editing them.
 */
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represent calendar permission set.
	/// </summary>
	public class CalendarPermissionSet
    {
           private IList<CalendarPermission> permissions = new List<CalendarPermission>();
           private IList<string> entries = new List<string>();

		/// <summary>
		/// Creates a new calendar permissions set.
		/// </summary>
        public CalendarPermissionSet()
        {
        }

        internal CalendarPermissionSet(XmlTextReader reader)
        {
            // Parsing stops with the reader on the CalendarPermissionSet end element, or on the
            // element itself when it is empty.
            Parse(reader);
        }

        /// <summary>
        /// Any element other than Permissions or Entries is stepped over one node at a time until
        /// the closing check below succeeds.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Permissions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "CalendarPermission" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // The CalendarPermission constructor consumes its own element from the
                            // shared reader before this loop continues.
                            CalendarPermission permission = new CalendarPermission(reader);
                            permissions.Add(permission);
                        }

                        // An empty <Permissions/> fails the start check above and breaks here at
                        // once, so it adds nothing.
                        if(reader.LocalName == "Permissions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Entries" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // A fresh list is assigned here, so a second Entries element replaces earlier
                    // entries, while permissions keep accumulating.
                    entries = new List<string>();
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // ReadString returns the element's text and leaves the reader on the
                            // Entry end tag, which the Read below steps past.
                            string entry = reader.ReadString();
                            entries.Add(entry);
                        }

                        if(reader.LocalName == "Entries" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read(); 
                    }
                }

                // This check runs after either branch, so an empty <CalendarPermissionSet/>
                // returns immediately with both lists empty.
                if (reader.LocalName == "CalendarPermissionSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
	        string xml = "<CalendarPermissionSet xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            if (permissions != null && permissions.Count > 0)
            {
                xml += "<Permissions xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

                for (int i = 0; i < permissions.Count; i++)
                {
                    if (permissions[i]!=null)
                    {
                        xml += permissions[i].ToString();
                    }
                }

                xml += "</Permissions>";
            }

            // Entries needs no null check because the field is only ever assigned new List
            // instances.
            if (entries.Count > 0)
            {
                xml += "<Entries xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i]!=null)
                    {
                       // Entry text is escaped here, while each permission produces its own XML
                       // through its ToString.
                       xml += "<Entry xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + Util.EscapeXml(entries[i]) + "</Entry>";
                    }
                }

                xml += "</Entries>";
            }

            xml += "</CalendarPermissionSet>";

            return xml;
        }

        /// <summary>
        /// Gets the calendar permissions.
        /// </summary>
        public IList<CalendarPermission> Permissions
        {
            get { return permissions; }
        }

        /// <summary>
        /// Gets the entries.
        /// </summary>
        public IList<string> Entries
        {
            get { return entries; }
        }
    }
}
