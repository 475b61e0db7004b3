/*
 * Models a table:scenario element. Parse reads its ranges, comment, border color and six flag
 * attributes from the reader, then moves to the element's end. The properties edit the nine
 * values, Clone copies them, and ToString writes a self-closing table:scenario element. ToString
 * writes nothing unless ranges is non-empty, writes each flag only when it is true, and writes the
 * comment and border color only when they are non-null.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a scenario.
    /// </summary>
    public class Scenario
    {
        /// <summary>
        /// Required for output: while this is null or empty, ToString returns an empty string.
        /// </summary>
        private string ranges;
        private bool isActive;
        private bool displayBorder;
        /// <summary>
        /// Null when the attribute is missing or empty, because Parse assigns only a non-empty
        /// value.
        /// </summary>
        private string borderColor;
        private bool copyBack;
        private bool copyStyles;
        private bool copyFormulas;
        private string comment;
        /// <summary>
        /// The six flags default to false. An absent attribute and an explicit false both leave
        /// them false.
        /// </summary>
        private bool isProtected;

        /// <summary>
        /// Creates new scenario.
        /// </summary>
    	public Scenario()
        {
        }

        internal Scenario(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "scenario";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

            // ranges and comment take the raw attribute, so an empty attribute is kept as an empty
            // string, unlike the border color.
            ranges = reader.XmlReader.GetAttribute("scenario-ranges", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            comment = reader.XmlReader.GetAttribute("comment", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempBorderColor = reader.XmlReader.GetAttribute("border-color", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempIsActive = reader.XmlReader.GetAttribute("is-active", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempDisplayBorder = reader.XmlReader.GetAttribute("display-border", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempCopyBack = reader.XmlReader.GetAttribute("copy-back", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempCopyStyles = reader.XmlReader.GetAttribute("copy-styles", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempCopyFormulas = reader.XmlReader.GetAttribute("copy-formulas", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempProtected = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // An empty border-color attribute is ignored and the field stays null, so it is not
            // written back.
            if(tempBorderColor != null && tempBorderColor.Length > 0) 
            {
                borderColor = tempBorderColor;
            }

            // Each flag is parsed only when its attribute has text; otherwise the default false
            // stays.
            if(tempIsActive != null && tempIsActive.Length > 0)
            {
                isActive = Util.ParseBoolean(tempIsActive);
            }

            if(tempDisplayBorder != null && tempDisplayBorder.Length > 0)
            {
                displayBorder = Util.ParseBoolean(tempDisplayBorder);
            }

            if(tempCopyBack != null && tempCopyBack.Length > 0)
            {
                copyBack = Util.ParseBoolean(tempCopyBack);
            }

            if(tempCopyStyles != null && tempCopyStyles.Length > 0)
            {
                copyStyles = Util.ParseBoolean(tempCopyStyles);
            }

            if(tempCopyFormulas != null && tempCopyFormulas.Length > 0)
            {
                copyFormulas = Util.ParseBoolean(tempCopyFormulas);
            }

            if(tempProtected != null && tempProtected.Length > 0)
            {
                isProtected = Util.ParseBoolean(tempProtected);
            }

            // Stops on this element's end tag, or at once when the element is self-closing. Any
            // child content is skipped.
            while(true)
            {
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public Scenario Clone()
        {
            // All nine fields are strings or booleans, so this field-by-field copy leaves nothing
            // shared that can change.
            Scenario result = new Scenario();
            result.borderColor = borderColor;
            result.comment = comment;
            result.copyBack = copyBack;
            result.copyFormulas = copyFormulas;
            result.copyStyles = copyStyles;
            result.displayBorder = displayBorder;
            result.isActive = isActive;
            result.isProtected = isProtected;
            result.ranges = ranges;

            return result;
        }

        public override string ToString()
        {
            // A scenario without ranges yields an empty string rather than an element with no
            // ranges.
            if (ranges == null || ranges.Length == 0)
            {
                return "";
            }

            string attributes = "";

            if (ranges != null)
            {
                attributes += " table:scenario-ranges=\"" + Util.EncodeEscapeCharacters(ranges) + "\"";
            }

            // False flags are omitted rather than written as "false", so an explicit false and an
            // unset flag give the same output.
            if (isActive)
            {
                attributes += " table:is-active=\"true\"";
            }

            if (displayBorder)
            {
                attributes += " table:display-border=\"true\"";
            }

            if(borderColor != null)
            {
                attributes += " table:border-color=\"" + Util.EncodeEscapeCharacters(borderColor) + "\"";
            }

            if (copyBack)
            {
                attributes += " table:copy-back=\"true\"";
            }

            if (copyStyles)
            {
                attributes += " table:copy-styles=\"true\"";
            }

            if (copyFormulas)
            {
                attributes += " table:copy-formulas=\"true\"";
            }

            // A non-null empty comment is still written, as an empty table:comment attribute.
            if (comment != null)
            {
                attributes += " table:comment=\"" + Util.EncodeEscapeCharacters(comment) + "\"";
            }

            if (isProtected)
            {
                attributes += " table:protected=\"true\"";
            }

            // Attributes are always written in this fixed order, whatever order they were read in.
            return "<table:scenario" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:scenario-ranges attribute.
        /// </summary>
        public string Ranges
        {
            get
            {
                return ranges;
            }
            set
            {
                // Setting null or empty here suppresses the whole element in ToString.
                ranges = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:is-active attribute.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:display-border attribute.
        /// </summary>
        public bool DisplayBorder
        {
            get
            {
                return displayBorder;
            }
            set
            {
                displayBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:border-color attribute.
        /// </summary>
        public string BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                // An empty string set here is written as an empty attribute, unlike an empty value
                // read by Parse, which is dropped.
                borderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:copy-back attribute.
        /// </summary>
        public bool CopyBack
        {
            get
            {
                return copyBack;
            }
            set
            {
                copyBack = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:copy-styles attribute.
        /// </summary>
        public bool CopyStyles
        {
            get
            {
                return copyStyles;
            }
            set
            {
                copyStyles = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:copy-formulas attribute.
        /// </summary>
        public bool CopyFormulas
        {
            get
            {
                return copyFormulas;
            }
            set
            {
                copyFormulas = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:comment attribute.
        /// </summary>
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF table:protected attribute.
        /// </summary>
        public bool IsProtected
        {
            get
            {
                return isProtected;
            }
            set
            {
                // Written only as "true"; setting false removes the attribute from the output.
                isProtected = value;
            }
        }
    }
}
