/*
 * Holds the attributes and optional anchor of a spreadsheet control-properties element, read from
 * an XML reader or set through properties, and writes them back as XML. Parse reads every
 * attribute first, turning the flag attributes into nullable booleans. It then walks child nodes
 * until the closing tag of the element name, picking up an anchor child on the way. ToString emits
 * only the values that are set, so absent attributes stay absent after a read-and-write. Clone
 * gives an independent copy, duplicating the anchor through its own Clone. The element name is
 * shared state: it decides both where parsing stops and which tag ToString writes.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class EmbeddedControlProperties
    {
        /// <summary>
        /// Each flag is nullable so that an attribute missing from the input stays distinct from an
        /// explicit false; null flags are left out of ToString's output.
        /// </summary>
        private bool? locked;
        private bool? defaultSize;
        private bool? print;
        private bool? disabled;
        private bool? recalcAlways;
        private bool? uiObject;
        private bool? autoFill;
        private bool? autoLine;
        private bool? autoPict;
        /// <summary>
        /// String attributes are null when absent and kept exactly as read; escaping happens only
        /// when ToString writes them.
        /// </summary>
        private string macro;
        private string altText;
        private string linkedCell;
        private string listFillRange;
        private string cf;
        /// <summary>
        /// Read from the id attribute in the relationships namespace, and written back under the r:
        /// prefix.
        /// </summary>
        private string relationshipID;
        /// <summary>
        /// Tag name used both to find the end of the element while parsing and to name the element
        /// on output; it stays controlPr unless the two-argument constructor replaces it.
        /// </summary>
        private string elementName = "controlPr";

        /// <summary>
        /// Optional child, null unless an anchor element was read or the property was set; ToString
        /// writes it between the open and close tags.
        /// </summary>
        private ObjectAnchor anchor;

        /// <summary>
        /// Creates an instance with every value unset and the default tag name.
        /// </summary>
        public EmbeddedControlProperties()
        {

        }

        /// <summary>
        /// Expects the reader positioned on the element's start tag, since Parse reads attributes
        /// from the current node; the default name controlPr decides where parsing stops.
        /// </summary>
        internal EmbeddedControlProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The tag name must be set before Parse runs, because Parse uses it to recognise the
        /// closing tag and ToString later reuses it.
        /// </summary>
        internal EmbeddedControlProperties(InternalXmlReader reader, string elementName)
        {
            this.elementName = elementName;
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // All attributes are read while the reader still sits on the start tag; once the loop
            // below starts advancing, GetAttribute would look at other nodes.
            string lockedString = reader.XmlReader.GetAttribute("locked");
            string lockedTextString = reader.XmlReader.GetAttribute("defaultSize");
            string printString = reader.XmlReader.GetAttribute("print");
            string disabledString = reader.XmlReader.GetAttribute("disabled");
            string recalcAlwaysString = reader.XmlReader.GetAttribute("recalcAlways");
            string uiObjectString = reader.XmlReader.GetAttribute("uiObject");
            string autoFillString = reader.XmlReader.GetAttribute("autoFill");
            string autoLineString = reader.XmlReader.GetAttribute("autoLine");
            string autoPictString = reader.XmlReader.GetAttribute("autoPict");
            macro = reader.XmlReader.GetAttribute("macro");
            altText = reader.XmlReader.GetAttribute("altText");

            linkedCell = reader.XmlReader.GetAttribute("linkedCell");
            listFillRange = reader.XmlReader.GetAttribute("listFillRange");

            cf = reader.XmlReader.GetAttribute("cf");
            // The id attribute is looked up by namespace, so an id attribute outside the
            // relationships namespace is not picked up.
            relationshipID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            // Absent or empty attributes leave the flag null; only non-empty text is handed to
            // ParseBoolean.
            if (lockedString != null && lockedString.Length > 0)
            {
                locked = SpreadsheetEnumUtil.ParseBoolean(lockedString);
            }

            if (lockedTextString != null && lockedTextString.Length > 0)
            {
                defaultSize = SpreadsheetEnumUtil.ParseBoolean(lockedTextString);
            }

            if (printString != null && printString.Length > 0)
            {
                print = SpreadsheetEnumUtil.ParseBoolean(printString);
            }

            if (disabledString != null && disabledString.Length > 0)
            {
                disabled = SpreadsheetEnumUtil.ParseBoolean(disabledString);
            }

            if (recalcAlwaysString != null && recalcAlwaysString.Length > 0)
            {
                recalcAlways = SpreadsheetEnumUtil.ParseBoolean(recalcAlwaysString);
            }

            if (uiObjectString != null && uiObjectString.Length > 0)
            {
                uiObject = SpreadsheetEnumUtil.ParseBoolean(uiObjectString);
            }

            if (autoFillString != null && autoFillString.Length > 0)
            {
                autoFill = SpreadsheetEnumUtil.ParseBoolean(autoFillString);
            }

            if (autoLineString != null && autoLineString.Length > 0)
            {
                autoLine = SpreadsheetEnumUtil.ParseBoolean(autoLineString);
            }

            if (autoPictString != null && autoPictString.Length > 0)
            {
                autoPict = SpreadsheetEnumUtil.ParseBoolean(autoPictString);
            }

            // A self-closing element has no end tag, so the search loop below would never meet one
            // and would run on into following nodes; returning here stops that.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            // Scans forward node by node. An anchor start tag in the Util.S namespace builds the
            // anchor from the reader, and a later anchor replaces an earlier one. The loop ends at
            // the end tag whose name matches elementName in that namespace.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchor" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    anchor = new ObjectAnchor(reader);
                }

                // Only an end tag can match here, since the self-closing case has already returned
                // above.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value fields are copied directly, and strings are immutable, so sharing them ties
        /// nothing together. The anchor is cloned, so edits to the copy's anchor don't reach this
        /// one.
        /// </summary>
        public EmbeddedControlProperties Clone()
        {
            EmbeddedControlProperties copy = new EmbeddedControlProperties();

            copy.locked = locked;
            copy.defaultSize = defaultSize;
            copy.print = print;
            copy.disabled = disabled;
            copy.recalcAlways = recalcAlways;
            copy.uiObject = uiObject;
            copy.autoFill = autoFill;
            copy.autoLine = autoLine;
            copy.autoPict = autoPict;
            copy.macro = macro;
            copy.altText = altText;
            copy.linkedCell = linkedCell;
            copy.listFillRange = listFillRange;
            copy.cf = cf;
            copy.relationshipID = relationshipID;
            // The tag name is copied too, so a copy of an element parsed under another name writes
            // that same name.
            copy.elementName = elementName;

            if (anchor != null)
            {
                copy.anchor = anchor.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Builds the attribute string in a fixed order, then wraps the anchor's XML in open and
        /// close tags named elementName. The close tag is always explicit, even with no anchor.
        /// Example: Locked = false and Macro = "Run" with the default name give &lt;controlPr
        /// locked="0" macro="Run"&gt;&lt;/controlPr&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (locked != null)
            {
                attributes += " locked=\"" + (locked.Value ? "1" : "0") + "\"";
            }

            if (defaultSize != null)
            {
                attributes += " defaultSize=\"" + (defaultSize.Value ? "1" : "0") + "\"";
            }

            if (print != null)
            {
                attributes += " print=\"" + (print.Value ? "1" : "0") + "\"";
            }

            if (disabled != null)
            {
                attributes += " disabled=\"" + (disabled.Value ? "1" : "0") + "\"";
            }

            if (recalcAlways != null)
            {
                attributes += " recalcAlways=\"" + (recalcAlways.Value ? "1" : "0") + "\"";
            }

            if (uiObject != null)
            {
                attributes += " uiObject=\"" + (uiObject.Value ? "1" : "0") + "\"";
            }

            if (autoFill != null)
            {
                attributes += " autoFill=\"" + (autoFill.Value ? "1" : "0") + "\"";
            }

            if (autoLine != null)
            {
                attributes += " autoLine=\"" + (autoLine.Value ? "1" : "0") + "\"";
            }

            if (autoPict != null)
            {
                attributes += " autoPict=\"" + (autoPict.Value ? "1" : "0") + "\"";
            }

            // String values pass through Util.EncodeEscapeCharacters before being placed in double
            // quotes; an empty string is non-null and still yields the attribute.
            if (macro != null)
            {
                attributes += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
            }

            if (altText != null)
            {
                attributes += " altText=\"" + Util.EncodeEscapeCharacters(altText) + "\"";
            }

            if (linkedCell != null)
            {
                attributes += " linkedCell=\"" + Util.EncodeEscapeCharacters(linkedCell) + "\"";
            }

            if (listFillRange != null)
            {
                attributes += " listFillRange=\"" + Util.EncodeEscapeCharacters(listFillRange) + "\"";
            }

            if (cf != null)
            {
                attributes += " cf=\"" + Util.EncodeEscapeCharacters(cf) + "\"";
            }

            // Written with the r: prefix rather than the namespace URI it was read under, so the
            // output relies on r being bound in the surrounding XML.
            if (relationshipID != null)
            {
                attributes += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
            }

            string xml = "<" + elementName + attributes + ">";

            if (anchor != null)
            {
                xml += anchor.ToString();
            }

            xml += "</" + elementName + ">";
            return xml;
        }

        /// <summary>
        /// Setters store values as given, with no checks; setting a flag back to null drops its
        /// attribute from the output.
        /// </summary>
        public bool? Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        public bool? DefaultSize
        {
            get
            {
                return defaultSize;
            }
            set
            {
                defaultSize = value;
            }
        }

        public bool? Print
        {
            get
            {
                return print;
            }
            set
            {
                print = value;
            }
        }

        public bool? Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                disabled = value;
            }
        }

        public bool? RecalcAlways
        {
            get
            {
                return recalcAlways;
            }
            set
            {
                recalcAlways = value;
            }
        }

        public bool? UiObject
        {
            get
            {
                return uiObject;
            }
            set
            {
                uiObject = value;
            }
        }

        public bool? AutoFill
        {
            get
            {
                return autoFill;
            }
            set
            {
                autoFill = value;
            }
        }

        public bool? AutoLine
        {
            get
            {
                return autoLine;
            }
            set
            {
                autoLine = value;
            }
        }

        public bool? AutoPict
        {
            get
            {
                return autoPict;
            }
            set
            {
                autoPict = value;
            }
        }

        public string Macro
        {
            get
            {
                return macro;
            }
            set
            {
                macro = value;
            }
        }

        public string AltText
        {
            get
            {
                return altText;
            }
            set
            {
                altText = value;
            }
        }

        public string LinkedCell
        {
            get
            {
                return linkedCell;
            }
            set
            {
                linkedCell = value;
            }
        }

        public string ListFillRange
        {
            get
            {
                return listFillRange;
            }
            set
            {
                listFillRange = value;
            }
        }

        public string ClipboardFormat
        {
            get
            {
                return cf;
            }
            set
            {
                cf = value;
            }
        }

        public string RelationshipID
        {
            get
            {
                return relationshipID;
            }
            set
            {
                relationshipID = value;
            }
        }

        public ObjectAnchor Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                anchor = value;
            }
        }
    }
}
