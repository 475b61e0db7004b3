/*
 * Holds one cell's new content inside a revision record, read from a newCellData element and
 * written back as one. The internal constructor reads the element's attributes first. It then
 * walks the child nodes until the closing newCellData tag, handing f and is elements to Formula
 * and RichTextInline and keeping the v text as a string. Numeric fields start at -1 and cellType
 * at None to mean absent, and ToString checks these markers to leave those attributes out. Clone
 * deep-copies the formula and the inline text and shares the strings.
 */
namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Every property is a plain get/set over its field with no checks, so callers may assign any
    /// index, including values below -1, which ToString then treats as absent.
    /// </summary>
    public class NewCellData
    {
        /// <summary>
        /// metadataIndex, styleIndex and valueMetadataIndex use -1 as absent; ToString writes cm, s
        /// and vm only for values above -1, so 0 is a real index and is emitted.
        /// </summary>
        private int metadataIndex = -1;
        private bool showPhonetic;
        private string reference;
        private int styleIndex = -1;
        /// <summary>
        /// None marks a missing t attribute and suppresses it on output.
        /// </summary>
        private CellType cellType = CellType.None;
        private int valueMetadataIndex = -1;
        private Formula formula;
        private RichTextInline richTextInline;
        /// <summary>
        /// Raw text of the v child, kept as a string whatever cellType says.
        /// </summary>
        private string value;

		public NewCellData()
        {
            
        }

		/// <summary>
		/// Expects the reader on the newCellData start element, because the attributes are read
		/// from the current node before any Read call.
		/// </summary>
		internal NewCellData(EventReader reader)
        {
            Parse(reader);
        }

		private void Parse(EventReader reader)
		{
            string rString = reader.WpxlReader.GetAttribute("r");
            string metadataIndexString = reader.WpxlReader.GetAttribute("cm");
            string showPhoneticString = reader.WpxlReader.GetAttribute("ph");
            string styleIndexString = reader.WpxlReader.GetAttribute("s");
            string cellTypeString = reader.WpxlReader.GetAttribute("t");
            string valueMetadataIndexString = reader.WpxlReader.GetAttribute("vm");

            // Stored even when r is missing, leaving null so that ToString omits it.
            reference = rString;

            // An empty or missing attribute keeps the default; a non-numeric value makes int.Parse
            // throw FormatException and stops parsing.
            if (metadataIndexString != null && metadataIndexString.Length > 0)
            {
                metadataIndex = int.Parse(metadataIndexString);
            }

            if (showPhoneticString != null && showPhoneticString.Length > 0)
            {
                showPhonetic = Util.ParseBool(showPhoneticString);
            }

            if (styleIndexString != null && styleIndexString.Length > 0)
            {
                styleIndex = int.Parse(styleIndexString);
            }

            if (cellTypeString != null && cellTypeString.Length > 0)
            {
                cellType = Util.ParseCellType(cellTypeString);
            }

            if (valueMetadataIndexString != null && valueMetadataIndexString.Length > 0)
            {
                valueMetadataIndex = int.Parse(valueMetadataIndexString);
            }

            // Each pass inspects the current node and then advances one node; the first pass sees
            // the newCellData element itself, which matches none of the child names.
            while (true)
            {
                if (reader.WpxlReader.IsStartElement() && reader.WpxlReader.LocalName == "f" && reader.WpxlReader.NamespaceURI == Constants.schemaMain)
                {
					formula = new Formula(reader);
                }
                else if (reader.WpxlReader.IsStartElement() && reader.WpxlReader.LocalName == "is" && reader.WpxlReader.NamespaceURI == Constants.schemaMain)
                {
					richTextInline = new RichTextInline(reader);
                }
                else if (reader.WpxlReader.IsStartElement() && reader.WpxlReader.LocalName == "v")
                {
                    if (reader.WpxlReader.NamespaceURI == Constants.schemaMain)
                    {
                        value = reader.ReadElementString();
                    }
                }

                // Stops on the closing newCellData tag, or on the first pass when the element is
                // self-closing, as in <newCellData r="A1"/>, which then yields no formula, value
                // or inline text.
                if (reader.WpxlReader.LocalName == "newCellData" && reader.WpxlReader.NamespaceURI == Constants.schemaMain && (reader.WpxlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.WpxlReader.IsEmptyElement))
                {
                    break;
                }

				reader.WpxlReader.Read();
            }
		}

		/// <summary>
		/// Formula and RichTextInline are cloned through their own Clone, so edits to the copy's
		/// children leave the original untouched; strings are shared, which C# string immutability
		/// makes harmless.
		/// </summary>
		public NewCellData Clone()
		{
			NewCellData copy = new NewCellData();

            copy.metadataIndex = metadataIndex;
            copy.showPhonetic = showPhonetic;
            copy.reference = reference;
            copy.styleIndex = styleIndex;
            copy.cellType = cellType;
            copy.valueMetadataIndex = valueMetadataIndex;

            if (formula != null)
            {
                copy.formula = formula.Clone();
            }

            if (richTextInline != null)
            {
                copy.richTextInline = richTextInline.Clone();
            }

            copy.value = value;
						
			return copy;
		}

		public override string ToString()
		{
            // Attributes come out in the fixed order r, s, t, cm, vm, ph, whatever the input
            // order. For example, reference "A1", styleIndex 3 and value "5" give <newCellData
            // r="A1" s="3"><v>5</v></newCellData>.
            string attributes = "";

            if (reference != null)
            {
                attributes += " r=\"" + Util.EncodeToXmlAttributeValue(reference) + "\"";
            }

			if (styleIndex > -1)
			{
				attributes += " s=\"" + styleIndex + "\"";
            }

            if (cellType != CellType.None)
            {
                attributes += " t=\"" + Util.CellTypeToString(cellType) + "\"";
            }

            if (metadataIndex > -1)
            {
                attributes += " cm=\"" + metadataIndex + "\"";
            }

			if (valueMetadataIndex > -1)
			{
				attributes += " vm=\"" + valueMetadataIndex + "\"";
            }

            // ph is written only when true; false is left to the absent default.
            if (showPhonetic)
            {
                attributes += " ph=\"1\"";
            }

            // Children come out as f, then v, then is, each skipped when null, so a cell with none
            // gives an open and close tag with nothing between.
            string childNodes = "";

            if (formula != null)
            {
                childNodes += formula.ToString();
            }

            if (value != null)
            {
                // The value text is escaped with the attribute-value encoder before it is wrapped
                // in v.
                childNodes += "<v>" + Util.EncodeToXmlAttributeValue(value) + "</v>";
            }

            if (richTextInline != null)
            {
                childNodes += richTextInline.ToString();
            }

            return "<newCellData" + attributes + ">" + childNodes + "</newCellData>";
		}

        public Formula Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }

        public RichTextInline RichTextInline
        {
            get
            {
                return richTextInline;
            }
            set
            {
                richTextInline = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public int MetadataIndex
        {
            get
            {
                return metadataIndex;
            }
            set
            {
                metadataIndex = value;
            }
        }

        public bool ShowPhonetic
        {
            get
            {
                return showPhonetic;
            }
            set
            {
                showPhonetic = value;
            }
        }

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

        public int StyleIndex
        {
            get
            {
                return styleIndex;
            }
            set
            {
                styleIndex = value;
            }
        }

        public CellType CellType
        {
            get
            {
                return cellType;
            }
            set
            {
                cellType = value;
            }
        }

        public int ValueMetadataIndex
        {
            get
            {
                return valueMetadataIndex;
            }
            set
            {
                valueMetadataIndex = value;
            }
        }
    }
}
