using System;
using System.Xml.XPath;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represnts change highlights.
	/// </summary>
    public class ChangeHighlights
    {
        private bool hasLocationChanged = false;
        private string location=null;
        private bool hasStartTimeChanged = false;
        private DateTime startTime = DateTime.MinValue;
        private bool hasEndTimeChanged = false;
        private DateTime endTime = DateTime.MinValue;
		
		/// <summary>
        /// Creates new ChangeHighlights instance.
        /// </summary>
        public ChangeHighlights()
        {
        }
        
        /// <summary>
        /// Expects the reader on the ChangeHighlights start element; on return it rests on the
        /// closing tag, or on the element itself when that is empty.
        /// </summary>
        internal ChangeHighlights(XmlTextReader reader)
        {
            ParseXml(reader);
        }

        private void ParseXml(XmlTextReader reader)
        {
            // Each pass tests the current node against every known child before advancing, because
            // ReadString leaves the reader on the child's end tag and the following Read moves to
            // the next node.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "HasLocationChanged" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts only "True" or "False" in any case, not "1" or
                        // "0", and throws on anything else.
                        hasLocationChanged = Boolean.Parse(value);
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    // ReadString returns an empty string for an empty element, so Location may be
                    // empty rather than null.
                    location = reader.ReadString();
                }

                if (reader.IsStartElement() && reader.LocalName == "HasStartTimeChanged" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        hasStartTimeChanged = Boolean.Parse(value);
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        startTime = Util.ParseUniversalDateTime(value);
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "HasEndTimeChanged" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        hasEndTimeChanged = Boolean.Parse(value);
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "EndTime" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        endTime = Util.ParseUniversalDateTime(value);
                    }
                }

                // Ends the loop on the closing ChangeHighlights tag, or at once when the element
                // was written empty, so no reading goes past this element.
                if (reader.LocalName == "ChangeHighlights" && reader.NamespaceURI == Namespace.XmlNamespace)
                {
                    if (reader.NodeType==XmlNodeType.EndElement)
                    {
                        break;
                    }
                    // An empty ChangeHighlights has no end tag, and reading on would consume the
                    // sibling nodes that follow it.
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

		/// <summary>
        /// Represents if the location of the item has changed since the last time it was backed up. The default value is false.
        /// </summary>
        public bool HasLocationChanged
        {
            get { return hasLocationChanged; }
            set { hasLocationChanged = value; }
        }

        /// <summary>
        /// Represents the new item location information. The last update time matches the value of this element.
        /// </summary>
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

		/// <summary>
        /// Represents if the start time of the item has changed since the last time it was backed up. The default value is false.
        /// </summary>
        public bool HasStartTimeChanged
        {
            get { return hasStartTimeChanged; }
            set { hasStartTimeChanged = value; }
        }

        /// <summary>
        /// Represents the new start time. The last update time matches the value of this element.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

		 /// <summary>
        /// Represents if the end time of the item has changed since the last time it was backed up. The default value is false.
        /// </summary>
        public bool HasEndTimeChanged
        {
            get { return hasEndTimeChanged; }
            set { hasEndTimeChanged = value; }
        }

        /// <summary>
        /// Represents the new end time of the item. The last update time matches the value of this element.
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
    }
}
