using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// This class specifies the optional East Asian typography on the contents to which these run properties are applied.
    /// </summary>
    public class EastAsianLayout
    {
        private TextCombinationType combine = TextCombinationType.None;
        private CombineBrackets combineBrackets = CombineBrackets.None;
        private int id;
        private ExtendedBoolean isVertical = ExtendedBoolean.False;
        private ExtendedBoolean isVerticalCompress = ExtendedBoolean.False;

        /// <summary>
        /// Creates a new EastAsianLayout instance.
        /// </summary>
        public EastAsianLayout()
        {
        }

        /// <summary>
        /// Reads the attributes, then moves the reader to the end of the w:eastAsianLayout element.
        /// </summary>
        internal EastAsianLayout(InternalXmlReader reader)
        {
            string combineType = reader.XmlReader.GetAttribute("combine", Namespace.W);
            string brackers = reader.XmlReader.GetAttribute("combineBrackets", Namespace.W);
            string vert = reader.XmlReader.GetAttribute("vert", Namespace.W);
            string vertCompress = reader.XmlReader.GetAttribute("vertCompress", Namespace.W);
            string iD = reader.XmlReader.GetAttribute("id", Namespace.W);
            // Empty or missing combine, combineBrackets and id values leave the defaults: None,
            // None and 0.
            if ((combineType != null))
            {
                if ((combineType.Length > 0))
                {
                    combine = Utils.GetTextCombinationType(combineType);
                }
            }

            if ((brackers != null))
            {
                if ((brackers.Length > 0))
                {
                    combineBrackets = global::WordEnumConverter.ParseCombineBrackets(brackers);
                }
            }

            // Any present vert value that is not true becomes Off, so "0" is written back rather
            // than dropped.
            if ((vert != null))
            {
                if (Util.ParseBoolean(vert))
                {
                    isVertical = ExtendedBoolean.True;
                }
                else
                {
                    isVertical = ExtendedBoolean.Off;
                }
            }

            if ((vertCompress != null))
            {
                if (Util.ParseBoolean(vertCompress))
                {
                    isVerticalCompress = ExtendedBoolean.True;
                }
                else
                {
                    isVerticalCompress = ExtendedBoolean.Off;
                }
            }

            if ((iD != null))
            {
                if ((iD.Length > 0))
                {
                    // The id defaults to 0 when absent, and 0 cannot be told apart from an
                    // explicit "0".
                    id = Util.ParseInt(iD);
                }
            }

            while (reader.XmlReader.LocalName != "eastAsianLayout" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        public EastAsianLayout Clone()
        {
            EastAsianLayout copy = new EastAsianLayout();
            copy.combine = combine;
            copy.combineBrackets = combineBrackets;
            copy.id = id;
            copy.isVertical = isVertical;
            copy.isVerticalCompress = isVerticalCompress;
            return copy;
        }

        /// <summary>
        /// Returns the string that represents this instance.
        /// </summary>
        public override string ToString()
        {
            string returnValue = "";
            // w:id is always written, even when it was never set, so an empty layout gives
            // <w:eastAsianLayout w:id="0"/>.
            returnValue = returnValue + " w:id=\"" + id.ToString() + "\"";
            if (combine != TextCombinationType.None)
            {
                returnValue = returnValue + " w:combine=\"" + Utils.GetTextCombinationType(combine) + "\"";
            }

            if (combineBrackets != CombineBrackets.None)
            {
                returnValue = returnValue + " w:combineBrackets=\"" + global::WordEnumConverter.CombineBracketsToString(combineBrackets) + "\"";
            }

            if (isVertical != ExtendedBoolean.False)
            {
                if (isVertical == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:vert=\"1\"";
                }
                else
                {
                    returnValue = returnValue + " w:vert=\"0\"";
                }
            }

            if (isVerticalCompress != ExtendedBoolean.False)
            {
                // The early return yields the same markup as the final return. Both paths end with
                // the vertCompress attribute.
                if (isVerticalCompress == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:vertCompress=\"1\"";
                    return "<w:eastAsianLayout" + returnValue + "/>";
                }
                returnValue = returnValue + " w:vertCompress=\"0\"";
            }
            return "<w:eastAsianLayout" + returnValue + "/>";
        }

        /// <summary>
        /// Gets or sets a value specifying the two lines of the original text shall be displayed as a single text line when this text is displayed within a line of text with no other characters and shall use the same set of run properties as the specified text.
        /// </summary>
        public TextCombinationType TextCombinationType
        {
            get
            {
                return combine;
            }
            set
            {
                combine = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying that when the formatted w:combine text is rendered, the appropriate start and end character glyph shall be rendered around the specified combined text.
        /// </summary>
        public CombineBrackets CombineBrackets
        {
            get
            {
                return combineBrackets;
            }
            set
            {
                combineBrackets = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying that the contents shall be displayed vertically, flowing from top to bottom of the page instead of from left to right on a horizontal line.
        /// </summary>
        public ExtendedBoolean Vertical
        {
            get
            {
                return isVertical;
            }
            set
            {
                isVertical = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying whether to rotate characters 90 degrees clockwise in vertical text.
        /// </summary>
        public ExtendedBoolean VerticalCompress
        {
            get
            {
                return isVerticalCompress;
            }
            set
            {
                isVerticalCompress = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying the identifier, which shall determine which continuous runs of similar properties of which this combined text shall be a part.
        /// </summary>
        public int ID
        {
            // There is no "unset" value. The default 0 is always written as w:id="0".
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
