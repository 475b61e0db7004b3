/*
 * Parses and re-emits the c14:pivotOptions chart extension. Parse walks forward from the
 * pivotOptions start tag. It copies the val attribute of five recognized children into string
 * fields and appends the outer XML of any other child element to rawContentXml. ToString writes
 * the recognized children in a fixed order, then the raw XML, inside a pivotOptions element that
 * declares the c14 prefix itself. Clone copies all six strings, and a null field means the child
 * is left out of the output.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    /// <summary>
    /// Represents a c14:pivotOptions element (§5.7.3.1) that specifies pivot chart specific options.
    /// </summary>
    public class C14PivotOptions : IExtensionContent
    {
        /// <summary>
        /// Parse matches child and closing elements against this URI, while ToString writes the
        /// same URI as a literal, so the two must change together.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2007/8/2/chart";

        /// <summary>
        /// Holds the child's val text unconverted; like the other four option fields, it stays null
        /// when the child is missing or carries no val attribute.
        /// </summary>
        private string dropZoneFilter;

        private string dropZoneCategories;

        private string dropZoneData;

        private string dropZoneSeries;

        private string dropZonesVisible;

        /// <summary>
        /// Outer XML of unrecognized child elements, concatenated in document order; null until the
        /// first one is met.
        /// </summary>
        private string rawContentXml;

        /// <summary>
        /// Initializes a new instance of the <see cref="C14PivotOptions"/> class.
        /// <para />
        /// Represents a c14:pivotOptions element (§5.7.3.1) that specifies pivot chart specific options.
        /// </summary>
        public C14PivotOptions()
        {
        }

        /// <summary>
        /// The reader must sit on the pivotOptions start element. Parse leaves it on the matching
        /// end tag, or on the start tag itself when the element is self-closing.
        /// </summary>
        internal C14PivotOptions(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used both to stop on the closing tag and to keep the root start element, which is
            // the first node seen, from being captured as raw content.
            string localName = "pivotOptions";

            // A self-closing element has no children, so all fields stay null and the reader is
            // not moved.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            // Each pass inspects the current node and then calls Read, except after ReadOuterXml,
            // which has already advanced the reader.
            while (true)
            {
                if (reader.XmlReader.LocalName == "dropZoneFilter" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    // GetAttribute returns null when val is absent, so such a child leaves the
                    // field null and does not appear in the ToString output.
                    dropZoneFilter = reader.XmlReader.GetAttribute("val");
                }
                else if (reader.XmlReader.LocalName == "dropZoneCategories" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    dropZoneCategories = reader.XmlReader.GetAttribute("val");
                }
                else if (reader.XmlReader.LocalName == "dropZoneData" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    dropZoneData = reader.XmlReader.GetAttribute("val");
                }
                else if (reader.XmlReader.LocalName == "dropZoneSeries" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    dropZoneSeries = reader.XmlReader.GetAttribute("val");
                }
                else if (reader.XmlReader.LocalName == "dropZonesVisible" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    dropZonesVisible = reader.XmlReader.GetAttribute("val");
                }
                else if(reader.XmlReader.IsStartElement())
                {
                    // Any start element other than pivotOptions itself, in any namespace, is kept
                    // verbatim rather than dropped.
                    if(reader.XmlReader.LocalName != localName || reader.XmlReader.NamespaceURI != Namespace)
                    {
                        // ReadOuterXml consumes the whole child subtree and moves to the node
                        // after it, so continue skips the Read below; without it that next node
                        // would be passed over unexamined.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }                

                // Only the pivotOptions end tag in the c14 namespace ends the loop; a same-named
                // element in another namespace is captured as raw content instead.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public IExtensionContent Clone()
        {
            // Strings are immutable, so sharing the references yields an independent copy.
            return new C14PivotOptions()
            {
                dropZoneFilter = dropZoneFilter,
                dropZoneCategories = dropZoneCategories,
                dropZoneData = dropZoneData,
                dropZoneSeries = dropZoneSeries,
                dropZonesVisible = dropZonesVisible,
                rawContentXml = rawContentXml
            };
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            string xml = "";

            if (dropZoneFilter != null)
            {
                // Each value goes through Util.EncodeEscapeCharacters before being placed inside
                // the quoted attribute.
                xml += "<c14:dropZoneFilter val=\"" + Util.EncodeEscapeCharacters(dropZoneFilter) + "\"/>";
            }

            if (dropZoneCategories != null)
            {
                xml += "<c14:dropZoneCategories val=\"" + Util.EncodeEscapeCharacters(dropZoneCategories) + "\"/>";
            }

            if (dropZoneData != null)
            {
                xml += "<c14:dropZoneData val=\"" + Util.EncodeEscapeCharacters(dropZoneData) + "\"/>";
            }

            if (dropZoneSeries != null)
            {
                xml += "<c14:dropZoneSeries val=\"" + Util.EncodeEscapeCharacters(dropZoneSeries) + "\"/>";
            }

            if (dropZonesVisible != null)
            {
                xml += "<c14:dropZonesVisible val=\"" + Util.EncodeEscapeCharacters(dropZonesVisible) + "\"/>";
            }

            // Raw content always follows the recognized children, so on a round trip unknown
            // elements move after them whatever their original position.
            if(rawContentXml != null)
            {
                xml += rawContentXml;
            }

            // With every field null this returns the self-closing form; with only dropZoneData set
            // to "1" the element holds a single <c14:dropZoneData val="1"/> child.
            if(xml.Length == 0)
            {
                return "<c14:pivotOptions xmlns:c14=\"http://schemas.microsoft.com/office/drawing/2007/8/2/chart\"/>";
            }             

            return "<c14:pivotOptions xmlns:c14=\"http://schemas.microsoft.com/office/drawing/2007/8/2/chart\">" + xml + "</c14:pivotOptions>";
        }

        /// <summary>
        /// Gets or sets the optional Drop Zone Filter option.
        /// </summary>
        public string DropZoneFilter
        {
            get
            {
                return dropZoneFilter;
            }
            set
            {
                dropZoneFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets the optional Drop Zone Categories option.
        /// </summary>
        public string DropZoneCategories
        {
            get
            {
                return dropZoneCategories;
            }
            set
            {
                dropZoneCategories = value;
            }
        }

        /// <summary>
        /// Gets or sets the optional Drop Zone Data option.
        /// </summary>
        public string DropZoneData
        {
            get
            {
                return dropZoneData;
            }
            set
            {
                dropZoneData = value;
            }
        }

        /// <summary>
        /// Gets or sets the optional Drop Zone Series option.
        /// </summary>
        public string DropZoneSeries
        {
            get
            {
                return dropZoneSeries;
            }
            set
            {
                dropZoneSeries = value;
            }
        }

        /// <summary>
        /// Gets or sets the optional Drop Zones Visible option.
        /// </summary>
        public string DropZonesVisible
        {
            get
            {
                return dropZonesVisible;
            }
            set
            {
                dropZonesVisible = value;
            }
        }
    }
}
