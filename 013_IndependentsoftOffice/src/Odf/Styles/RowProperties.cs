/*
 * Holds the table-row formatting of an ODF style: row height, minimum height, the optimal-height
 * flag, background colour and image, breaks before and after, and keep-together. The internal
 * constructor reads these from a table-row-properties element through XmlReaderWrapper. ToString
 * writes them back as style:table-row-properties with any background image nested inside, and
 * Clone copies them into a new instance. Enum fields use None and reference fields use null to
 * mean not set, and such values are left out of the output. The boolean flag has a companion field
 * for the same purpose.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RowProperties
    {
        private Size height;
        private Size minHeight;
        private bool useOptimalHeight;
        /// <summary>
        /// Records whether useOptimalHeight was given, by Parse or by the property setter, since
        /// the bool alone cannot tell false from absent. ToString emits the attribute only when
        /// this is true, and nothing resets it afterwards.
        /// </summary>
        private bool useOptimalHeightSet;
        private string backgroundColor;
        private BackgroundImage backgroundImage;
        private Break breakBefore = Break.None;
        private Break breakAfter = Break.None;
        private KeepTogether keepTogether = KeepTogether.None;

        public RowProperties()
        {
        }

        internal RowProperties(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            string backColor = reader.Reader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            // marginLeft and marginRight hold the row-height and min-row-height values; they feed
            // height and minHeight below.
            string marginLeft = reader.Reader.GetAttribute("row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string marginRight = reader.Reader.GetAttribute("min-row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string useOptimalHeightAttribute = reader.Reader.GetAttribute("use-optimal-row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string breakBeforeValue = reader.Reader.GetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string breakAfterValue = reader.Reader.GetAttribute("break-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string keepTogetherValue = reader.Reader.GetAttribute("keep-together", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

            // An empty attribute is treated like a missing one, so the field keeps its default.
            if (backColor != null && backColor.Length > 0)
            {
                backgroundColor = backColor;
            }

            if (marginLeft != null && marginLeft.Length > 0)
            {
                height = new Size(marginLeft);
            }

            if (marginRight != null && marginRight.Length > 0)
            {
                minHeight = new Size(marginRight);
            }

            // Any non-empty value counts as given, even one Encoder.ParseBoolean turns into false,
            // so use-optimal-row-height="false" is written back rather than dropped.
            if (useOptimalHeightAttribute != null && useOptimalHeightAttribute.Length > 0)
            {
                this.useOptimalHeight = Encoder.ParseBoolean(useOptimalHeightAttribute);
                useOptimalHeightSet = true;
            }

            if (breakBeforeValue != null && breakBeforeValue.Length > 0)
            {
                this.breakBefore = Enums.ParseBreak(breakBeforeValue);
            }

            if (breakAfterValue != null && breakAfterValue.Length > 0)
            {
                this.breakAfter = Enums.ParseBreak(breakAfterValue);
            }

            if (keepTogetherValue != null && keepTogetherValue.Length > 0)
            {
                this.keepTogether = Enums.ParseKeepTogether(keepTogetherValue);
            }

            // Scans forward one node at a time. A background-image child in the style namespace is
            // parsed by BackgroundImage from the shared reader. If several appear, the last one is
            // kept because each replaces the field.
            while (true)
            {
                if (reader.Reader.IsStartElement())
                {
                    if (reader.Reader.LocalName == "background-image" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                    {
                        backgroundImage = new BackgroundImage(reader);
                    }
                }

                // Ends on the closing table-row-properties tag in the style namespace. For a
                // self-closing element it ends at once, since this check runs on the first pass
                // before any Read.
                if (reader.Reader.LocalName == "table-row-properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Size and BackgroundImage values get their own Clone calls. Strings, enums and the
        /// optimal-height pair are assigned directly, so the copy keeps the same set and unset
        /// state.
        /// </summary>
        public RowProperties Clone()
        {
            RowProperties rowProperties = new RowProperties();

            if (height != null)
            {
                rowProperties.height = height.Clone();
            }

            if (minHeight != null)
            {
                rowProperties.minHeight = minHeight.Clone();
            }

            rowProperties.useOptimalHeight = useOptimalHeight;
            rowProperties.useOptimalHeightSet = useOptimalHeightSet;

            rowProperties.backgroundColor = backgroundColor;
            rowProperties.breakBefore = breakBefore;
            rowProperties.breakAfter = breakAfter;
            rowProperties.keepTogether = keepTogether;
            
            if (backgroundImage != null)
            {
                rowProperties.backgroundImage = backgroundImage.Clone();
            }

            return rowProperties;
        }

        /// <summary>
        /// Attributes follow a fixed order and only set ones appear. The background colour passes
        /// through Encoder.Encode, while Size values and enums use their own conversions. For
        /// example, setting only UseOptimalHeight = false gives one
        /// style:use-optimal-row-height="false" attribute in the opening tag. A closing tag is
        /// always written, with the background image between the tags when present.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (height != null)
            {
                value = value + " style:row-height=\"" + height.ToString() + "\"";
            }

            if (minHeight != null)
            {
                value = value + " style:min-row-height=\"" + minHeight.ToString() + "\"";
            }

            if (useOptimalHeightSet)
            {
                value = value + " style:use-optimal-row-height=\"" + (useOptimalHeight ? "true" : "false") + "\"";
            }

            if (backgroundColor != null)
            {
                value = value + " fo:background-color=\"" + Encoder.Encode(backgroundColor) + "\"";
            }

            if (breakBefore != Break.None)
            {
                value = value + " fo:break-before=\"" + Enums.ToString(breakBefore) + "\"";
            }

            if (breakAfter != Break.None)
            {
                value = value + " fo:break-after=\"" + Enums.ToString(breakAfter) + "\"";
            }

            if (keepTogether != KeepTogether.None)
            {
                value = value + " fo:keep-together=\"" + Enums.ToString(keepTogether) + "\"";
            }

           
            string valueTemp = "<style:table-row-properties" + value + ">";

            if (backgroundImage != null)
            {
                valueTemp += backgroundImage.ToString();
            }

            valueTemp += "</style:table-row-properties>";

            return valueTemp;
        }

        /// <summary>
        /// Compares the full prefixed name, so only the exact style: prefix matches; the same
        /// element under another prefix returns false.
        /// </summary>
        internal static bool IsRowProperties(string tag)
        {
            if (tag == "style:table-row-properties")
            {
                return true;
            }

            return false;
        }

        public Size Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public Size MinHeight
        {
            get
            {
                return minHeight;
            }
            set
            {
                minHeight = value;
            }
        }

        public bool UseOptimalHeight
        {
            get
            {
                return useOptimalHeight;
            }
            // Setting the value, even to false, marks it as given, so from then on ToString
            // includes it.
            set
            {
                useOptimalHeight = value;
                useOptimalHeightSet = true;
            }
        }

        public string BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                // Parse drops empty colours, but this setter stores whatever it gets; an empty
                // string is written back as an empty fo:background-color attribute.
                backgroundColor = value;
            }
        }

        public Break BreakBefore
        {
            get
            {
                return breakBefore;
            }
            set
            {
                breakBefore = value;
            }
        }

        public Break BreakAfter
        {
            get
            {
                return breakAfter;
            }
            set
            {
                breakAfter = value;
            }
        }

        public KeepTogether KeepTogether
        {
            get
            {
                return keepTogether;
            }
            set
            {
                keepTogether = value;
            }
        }

        public BackgroundImage BackgroundImage
        {
            get
            {
                return backgroundImage;
            }
            set
            {
                backgroundImage = value;
            }
        }
    }
}
