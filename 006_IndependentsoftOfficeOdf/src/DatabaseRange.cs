/*
 * Holds an ODF table:database-range element. Its attributes are kept as typed fields, and any
 * child elements are kept only as raw XML text so they survive a read and write without being
 * modelled. Parse reads the attributes from the start element and then collects each child
 * element's outer XML. ToString rebuilds the element from the fields and that text, and Clone
 * copies every field into a new instance.
 */
using System;
using System.Globalization;
using System.Text;

namespace Independentsoft.Office.Odf
{
    public class DatabaseRange
    {
        private string name;
        private string targetRangeAddress;
        /// <summary>
        /// The boolean attributes are nullable so that an attribute absent on input stays absent on
        /// output rather than being written as false.
        /// </summary>
        private bool? containsHeader;
        private bool? displayFilterButtons;
        private bool? isSelection;
        private bool? onUpdateKeepStyles;
        private bool? onUpdateKeepSize;
        private bool? hasPersistentData;
        private string orientation;
        private string refreshDelay;
        /// <summary>
        /// The raw XML of all child elements joined together, or null when the element had none.
        /// </summary>
        internal string innerXml;

        public DatabaseRange()
        {
        }

        /// <summary>
        /// Expects the reader on the database-range start element; Parse leaves it on the matching
        /// end tag, or on the start element itself when that element is empty.
        /// </summary>
        internal DatabaseRange(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "database-range";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

            // Attributes must be read while the reader is still on the start element, before the
            // child loop moves it.
            name = reader.XmlReader.GetAttribute("name", ns);
            targetRangeAddress = reader.XmlReader.GetAttribute("target-range-address", ns);
            containsHeader = ParseBooleanAttribute(reader, "contains-header");
            displayFilterButtons = ParseBooleanAttribute(reader, "display-filter-buttons");
            isSelection = ParseBooleanAttribute(reader, "is-selection");
            onUpdateKeepStyles = ParseBooleanAttribute(reader, "on-update-keep-styles");
            onUpdateKeepSize = ParseBooleanAttribute(reader, "on-update-keep-size");
            hasPersistentData = ParseBooleanAttribute(reader, "has-persistent-data");
            orientation = reader.XmlReader.GetAttribute("orientation", ns);
            refreshDelay = reader.XmlReader.GetAttribute("refresh-delay", ns);

            // An empty element has no end tag, so without this return the loop below would have no
            // end tag to stop on and would read into the following nodes.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            StringBuilder nestedXmlBuilder = new StringBuilder();

            reader.XmlReader.Read();

            // ReadOuterXml returns a child's whole markup and moves the reader past it, so
            // continue skips the Read that would otherwise pass over the next node. Text and
            // whitespace between children are skipped by Read and not kept. The loop also stops if
            // Read reports the end of input.
            while (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (reader.XmlReader.IsStartElement())
                {
                    nestedXmlBuilder.Append(reader.XmlReader.ReadOuterXml());
                    continue;
                }

                if (!reader.XmlReader.Read())
                {
                    break;
                }
            }

            // innerXml stays null when no child element was found, which makes ToString write a
            // self-closing element.
            if (nestedXmlBuilder.Length > 0)
            {
                innerXml = nestedXmlBuilder.ToString();
            }
        }

        /// <summary>
        /// Returns null for a missing or empty attribute and otherwise Util.ParseBoolean's result;
        /// the attribute is always looked up in the table namespace.
        /// </summary>
        private static bool? ParseBooleanAttribute(InternalXmlReader reader, string localName)
        {
            string value = reader.XmlReader.GetAttribute(localName, "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            if (value != null && value.Length > 0)
            {
                return Util.ParseBoolean(value);
            }

            return null;
        }

        /// <summary>
        /// Copies every field; innerXml is a string, so sharing it between the two instances can't
        /// let one change the other.
        /// </summary>
        public DatabaseRange Clone()
        {
            DatabaseRange range = new DatabaseRange
            {
                name = name,
                targetRangeAddress = targetRangeAddress,
                containsHeader = containsHeader,
                displayFilterButtons = displayFilterButtons,
                isSelection = isSelection,
                onUpdateKeepStyles = onUpdateKeepStyles,
                onUpdateKeepSize = onUpdateKeepSize,
                hasPersistentData = hasPersistentData,
                orientation = orientation,
                refreshDelay = refreshDelay,
                innerXml = innerXml
            };

            return range;
        }

        public override string ToString()
        {
            // A range with no target address produces an empty string, so the element is left out
            // of the output entirely.
            if (targetRangeAddress == null || targetRangeAddress.Length == 0)
            {
                return "";
            }

            string attributes = "";

            if (name != null)
            {
                attributes += " table:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (targetRangeAddress != null)
            {
                attributes += " table:target-range-address=\"" + Util.EncodeEscapeCharacters(targetRangeAddress) + "\"";
            }

            if (containsHeader != null)
            {
                // Each nullable boolean is written only when it has a value; bool.ToString gives
                // "True" or "False", and invariant lower-casing turns that into "true" or "false".
                attributes += " table:contains-header=\"" + containsHeader.Value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture) + "\"";
            }

            if (displayFilterButtons != null)
            {
                attributes += " table:display-filter-buttons=\"" + displayFilterButtons.Value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture) + "\"";
            }

            if (isSelection != null)
            {
                attributes += " table:is-selection=\"" + isSelection.Value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture) + "\"";
            }

            if (onUpdateKeepStyles != null)
            {
                attributes += " table:on-update-keep-styles=\"" + onUpdateKeepStyles.Value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture) + "\"";
            }

            if (onUpdateKeepSize != null)
            {
                attributes += " table:on-update-keep-size=\"" + onUpdateKeepSize.Value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture) + "\"";
            }

            if (hasPersistentData != null)
            {
                attributes += " table:has-persistent-data=\"" + hasPersistentData.Value.ToString(CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture) + "\"";
            }

            if (orientation != null)
            {
                attributes += " table:orientation=\"" + Util.EncodeEscapeCharacters(orientation) + "\"";
            }

            if (refreshDelay != null)
            {
                attributes += " table:refresh-delay=\"" + Util.EncodeEscapeCharacters(refreshDelay) + "\"";
            }

            // With stored children, the element gets start and end tags around the raw XML, which
            // is inserted as-is without escaping; otherwise the element is self-closing.
            if (innerXml != null)
            {
                return "<table:database-range" + attributes + ">" + innerXml + "</table:database-range>";
            }

            return "<table:database-range" + attributes + "/>";
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Must be non-empty for ToString to produce any output.
        /// </summary>
        public string TargetRangeAddress
        {
            get
            {
                return targetRangeAddress;
            }
            set
            {
                targetRangeAddress = value;
            }
        }        

        public bool? ContainsHeader
        {
            get
            {
                return containsHeader;
            }
            set
            {
                containsHeader = value;
            }
        }

        public bool? DisplayFilterButtons
        {
            get
            {
                return displayFilterButtons;
            }
            set
            {
                displayFilterButtons = value;
            }
        }

        public bool? IsSelection
        {
            get
            {
                return isSelection;
            }
            set
            {
                isSelection = value;
            }
        }

        public bool? OnUpdateKeepStyles
        {
            get
            {
                return onUpdateKeepStyles;
            }
            set
            {
                onUpdateKeepStyles = value;
            }
        }

        public bool? OnUpdateKeepSize
        {
            get
            {
                return onUpdateKeepSize;
            }
            set
            {
                onUpdateKeepSize = value;
            }
        }

        public bool? HasPersistentData
        {
            get
            {
                return hasPersistentData;
            }
            set
            {
                hasPersistentData = value;
            }
        }

        public string Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
            }
        }

        public string RefreshDelay
        {
            get
            {
                return refreshDelay;
            }
            set
            {
                refreshDelay = value;
            }
        }
    }
}
