/*
 * Reads and writes an ODF text:page-number field. Parse takes the style, string-value,
 * page-continuation, fixed, page-adjust and select-page attributes from the reader's current
 * element, reads the element's text, then advances the reader to the element's end. ToString
 * writes the same values back as XML, adding each optional attribute only when it is non-empty or
 * its flag is set. The adjustmentSet and isFixedSet flags record whether page-adjust and fixed
 * should appear in the output, separately from their values, and Clone copies both values and
 * flags.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents page number field.
    /// </summary>
    public class PageNumber : Field
    {
        /// <summary>
        /// Holds the style:data-style-name attribute, which is written only when non-empty.
        /// </summary>
        private string style;
        private string valueString;
        private string val;
        /// <summary>
        /// -1 means no page-adjust unless it was read from the document.
        /// Other negative adjustments such as -2 are written.
        /// </summary>
        private int adjustment = -1;
        /// <summary>
        /// Decides whether text:page-adjust is written. Parse sets it whenever the attribute is
        /// present, and the Adjustment setter sets it for any value other than -1.
        /// </summary>
        private bool adjustmentSet;
        private string pageContinuation;
        private bool isFixed;
        /// <summary>
        /// False by default, so a new instance writes no text:fixed attribute until IsFixed or
        /// IsFixedSpecified is assigned.
        /// </summary>
        private bool isFixedSet;
        /// <summary>
        /// Written as text:select-page only when it differs from SelectPage.None.
        /// </summary>
        private SelectPage selectPage;

        /// <summary>
        /// Creates a new PageNumber instance.
        /// </summary>
        public PageNumber()
        {
        }

        internal PageNumber(InternalXmlReader reader)
        {
            // Parse reads attributes with GetAttribute, so the reader must already sit on the
            // page-number start element.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "page-number";

            style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            valueString = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            pageContinuation = reader.XmlReader.GetAttribute("page-continuation", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attrAdjust = reader.XmlReader.GetAttribute("page-adjust", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attrSelect = reader.XmlReader.GetAttribute("select-page", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // A missing or empty fixed attribute leaves isFixedSet false, so ToString omits it.
            if (attribute != null && attribute.Length > 0)
            {
                isFixed = Util.ParseBoolean(attribute);
                isFixedSet = true;
            }

            if (attrAdjust != null && attrAdjust.Length > 0)
            {
                // A page-adjust read here, including -1, is written back with the field.
                adjustment = Util.ParseInteger(attrAdjust);
                adjustmentSet = true;
            }

            if (attrSelect != null && attrSelect.Length > 0)
            {
                selectPage = EnumUtil.ParseSelectPage(attrSelect);
            }

            // The element's text becomes val. The loop below then moves the reader past any
            // remaining nodes of this field.
            val = reader.ReadString();

            // Stops on this field's end tag, or on the element itself when it is empty. Checking
            // the text namespace as well as the local name keeps a same-named element from another
            // namespace from ending the loop.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            // A page-number field has no child content elements, so each call returns a new empty
            // list.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new PageNumber Clone()
        {
            // Copying the set flags along with the values makes the copy serialize exactly like
            // the original.
            return new PageNumber()
            {
                adjustment = adjustment,
                adjustmentSet = adjustmentSet,
                isFixed = isFixed,
                isFixedSet = isFixedSet,
                pageContinuation = pageContinuation,
                selectPage = selectPage,
                style = style,
                val = val,
                valueString = valueString,
            };
        }

        /// <summary>
        /// Lets code that holds a Field clone through the base class and still get a PageNumber.
        /// </summary>
        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns current object as XML.
        /// </summary>
        public override string ToString()
        {
            // Each attribute fragment starts with a space so it can follow the element name
            // directly.
            string attributes = "";
            
            if (style != null && style.Length > 0)
            {
                // String attributes are escaped, while the integer adjustment and the enum name
                // are written as they are.
                attributes += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            // For example, 0, 2 and -2 are written, while an assigned -1 is dropped.
            if (adjustmentSet)
            {
                attributes += " text:page-adjust=\"" + adjustment.ToString() + "\"";
            }

            if (selectPage != SelectPage.None)
            {
                attributes += " text:select-page=\"" + EnumUtil.ParseSelectPage(selectPage) + "\"";
            }

            if(valueString != null && valueString.Length > 0)
            {
                attributes += " text:string-value=\"" + Util.EncodeEscapeCharacters(valueString) + "\"";
            }

            if (pageContinuation != null && pageContinuation.Length > 0)
            {
                attributes += " text:page-continuation=\"" + Util.EncodeEscapeCharacters(pageContinuation) + "\"";
            }

            if(isFixedSet)
            {
                attributes += " text:fixed=\"" + (isFixed ? "true" : "false") + "\"";
            }

            // Separate start and end tags are always written, so a null or empty val gives
            // <text:page-number ...></text:page-number>.
            string element = "<text:page-number" + attributes + ">";

			if(val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:page-number>";

            return element;
        }

        /// <summary>
        /// Gets or sets style.
        /// </summary>
        public string Style
        {
            get
            {
                return style;
            }

            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets selectPage.
        /// </summary>
        public SelectPage SelectPage
        {
            get
            {
                return selectPage;
            }

            set
            {
                selectPage = value;
            }
        }

        /// <summary>
        /// Gets or sets adjustment.
        /// </summary>
        public int Adjustment
        {
            get
            {
                return adjustment;
            }

            set
            {
                adjustment = value;
                // Assigning -1 clears the flag even when -1 was read from the document. For
                // example, Parse reads "-1" and sets the flag, and Adjustment = -1 then drops the
                // attribute.
                adjustmentSet = value != -1;
            }
        }

        /// <summary>
        /// Gets or sets isFixed.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                return isFixed;
            }

            set
            {
                isFixed = value;
                // Any assignment marks the attribute for output, so IsFixed = false writes
                // text:fixed="false".
                isFixedSet = true;
            }
        }

        /// <summary>
        /// Gets or sets isFixedSet.
        /// </summary>
        public bool IsFixedSpecified
        {
            get
            {
                return isFixedSet;
            }

            set
            {
                // Setting this to false suppresses text:fixed on output but keeps the stored
                // isFixed value.
                isFixedSet = value;
            }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                // The value is escaped when written, and null writes no text between the tags.
                val = value;
            }
        }

        /// <summary>
        /// Gets or sets pageContinuation.
        /// </summary>
        public string PageContinuation
        {
            get
            {
                return pageContinuation;
            }

            set
            {
                pageContinuation = value;
            }
        }
    }
}
