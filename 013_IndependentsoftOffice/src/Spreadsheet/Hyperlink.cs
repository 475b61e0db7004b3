using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
	/// Represents the destination of a hyperlink defined on a cell.
	/// </summary>
	public class Hyperlink
	{
        private string display;
        private string location;
        /// <summary>
        /// Holds the r:id relationship identifier; it is internal so the owning part can resolve or
        /// assign it and is written only for external links.
        /// </summary>
        internal string referenceID;
        private string reference;
        private string toolTip;
        /// <summary>
        /// Defaults to true, but parsing clears it when no r:id is present or no relationships were
        /// supplied.
        /// </summary>
        private bool isExternal = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public Hyperlink()
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="location">Link location</param>
        public Hyperlink(string location)
		{
			this.location = location;
		}

        /// <summary>
        /// Reads a hyperlink element; when it carries an r:id, relationships resolves it to the
        /// target written into Location.
        /// </summary>
        internal Hyperlink(Element node, Relationships relationships)
        {
            Parse(node, relationships);
        }

        private void Parse(Element node, Relationships relationships)
        {
            XmlReader reader = node.Reader;
            string elementName = "hyperlink";

            string displayAttr = reader.GetAttribute("display");
            string locationAttr = reader.GetAttribute("location");
            // The namespace argument is the relationships namespace URI, so the lookup matches the
            // r:id attribute whatever prefix the document binds to it.
            string idAttr = reader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            string refAttr = reader.GetAttribute("ref");
            string tooltipAttr = reader.GetAttribute("tooltip");

            if (displayAttr != null)
            {
                display = displayAttr;
            }

            if (locationAttr != null)
            {
                location = locationAttr;
            }

            if (idAttr != null)
            {
                referenceID = idAttr;
            }

            if (refAttr != null)
            {
                reference = refAttr;
            }

            if (tooltipAttr != null)
            {
                toolTip = tooltipAttr;
            }
            

            if(relationships != null)
            {
                if (idAttr != null)
                {
                    // An id with no matching relationship keeps the location attribute value and
                    // stays external.
                    Relationship relationship = relationships[idAttr];
                    if(relationship != null)
                    {
                        location = relationship.Target;
                    }
                }
                else
                {
                    // Without an r:id the link points inside the workbook and is written back
                    // through the location attribute.
                    isExternal = false;
                }
            }
            else
            {
                isExternal = false;
            }
            

            // The element has no children that are read, so this only advances the reader to the
            // end of the hyperlink element.
            while (true)
            {
                if (reader.LocalName == elementName && reader.NamespaceURI == Namespace.NS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the hyperlink
        /// </summary>
        /// <returns>A new hyperlink object that is a copy of this hyperlink</returns>
        public Hyperlink Clone()
        {
            return new Hyperlink
            {
                display = display,
                location = location,
                referenceID = referenceID,
                reference = reference,
                toolTip = toolTip,
                isExternal = isExternal
            };
        }

        /// <summary>
        /// Returns the XML representation of the hyperlink.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            string attributes = "";

            if (reference != null)
            {
                attributes += " ref=\"" + Namespace.EncodeEscapeCharacters(reference) + "\"";
            }

            // External links write only r:id and internal ones only location, so a location set on
            // an external link is not written here.
            if (isExternal && referenceID != null)
            {
                attributes += " r:id=\"" + Namespace.EncodeEscapeCharacters(referenceID) + "\"";
            }

            if (!isExternal && location != null)
            {
                attributes += " location=\"" + Namespace.EncodeEscapeCharacters(location) + "\"";
            }

            if (toolTip != null)
            {
                attributes += " tooltip=\"" + Namespace.EncodeEscapeCharacters(toolTip) + "\"";
            }

            if (display != null)
            {
                attributes += " display=\"" + Namespace.EncodeEscapeCharacters(display) + "\"";
            }

            // Always written as a self-closing element because all data is in attributes.
            return "<hyperlink" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the display string.
        /// </summary>
        public string Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
            }
        }

        /// <summary>
        /// Gets or sets the link location.
        /// </summary>
        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        /// <summary>
        /// Gets or sets the cell reference of the hyperlink.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the hyperlink points to an external location.
        /// </summary>
        public bool IsExternal
        {
            get
            {
                return isExternal;
            }
            set
            {
                isExternal = value;
            }
        }
    }
}
