/*
 * Models a table-cell style that holds cell, paragraph and text property sets, plus conditional
 * mappings, on top of the shared base-style fields. An instance is either built empty or filled
 * from an XmlReader positioned on a style start element. Parsing reads that element's attributes
 * first, then sends each recognised child element to its own parser until the style's end is
 * reached. Clone makes the deep copy that both base-class conversion hooks return, and ToString
 * passes the non-empty property blocks to the base class's PrintStyleStart.
 */
using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf.Styles
{
	public class CellStyle:BaseStyle
	{
		/// <summary>
		/// Each property set starts as a default instance, so the getters and ToString never meet
		/// null when the parsed element lacks that child; Read replaces it only if the child
		/// appears.
		/// </summary>
		private CellProperties cellProperties = new CellProperties();
		private ParagraphProperties paragraphProperties = new ParagraphProperties();
		private TextProperties textProperties = new TextProperties();

		public CellStyle()
		{
			this.family = StyleFamily.Cell;
		}

		public CellStyle(string name)
		{
			this.Name = name;
			this.family = StyleFamily.Cell;
		}

		/// <summary>
		/// Chains to the parameterless constructor so the family is already Cell before parsing
		/// starts.
		/// </summary>
		internal CellStyle(XmlReader reader)
			: this()
		{
		    Read(reader);
		}

		/// <summary>
		/// Expects the reader on the style start element, because the attributes are read from it
		/// before the loop moves the reader forward.
		/// </summary>
		private void Read(XmlReader reader)
		{
            String name = reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            Name = name;

            DisplayName = reader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ParentStyle = reader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            NextStyle = reader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ListStyle = reader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            MasterPageName = reader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DataStyle = reader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            Class = reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            String autoUpdateText = reader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            String outlineLevelText = reader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // An absent or empty attribute leaves EnableAutoUpdate and OutlineNumberingLevel
            // untouched.
            if (autoUpdateText != null && autoUpdateText.Length > 0)
            {
                this.EnableAutoUpdate = OdfConverter.ToBool(autoUpdateText);
            }

            if (outlineLevelText != null && outlineLevelText.Length > 0)
            {
                this.OutlineNumberingLevel = OdfConverter.ToInt(outlineLevelText);
            }

            // Each child parser gets the reader on its start element and returns with the reader
            // wherever it stopped; the loop's own Read then steps past that node. A self-closing
            // style element meets the exit test on the first pass, so no Read is made.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "table-cell-properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    cellProperties = new CellProperties(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "text-properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "paragraph-properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "map" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Mappings build up in document order, so a repeated map element adds another
                    // entry rather than replacing the earlier one.
                    StyleMapping mapping = new StyleMapping(reader);
                    mappings.Add(mapping);
                }

                // Exit test runs after the child checks so that a start element is dispatched
                // before the reader moves past it; it compares the local name against "style".
                if (reader.LocalName == "style" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
		}

        /// <summary>
        /// Property objects and mappings are cloned one by one, so editing the copy's nested
        /// objects leaves the original alone; the other fields are assigned as they are.
        /// </summary>
        public CellStyle Clone()
        {
            CellStyle style = new CellStyle();

            style.cellProperties = cellProperties.Clone();
            style.classType = classType;
            style.dataStyle = dataStyle;
            style.displayName = displayName;
            style.dropCapFormat = dropCapFormat;
            style.family = family;
            style.listStyle = listStyle;
            style.masterPageName = masterPageName;
            style.name = name;
            style.nextStyle = nextStyle;
            style.paragraphProperties = paragraphProperties.Clone();
            style.parentStyle = parentStyle;
            style.tabStop = tabStop;
            style.EnableAutoUpdate = EnableAutoUpdate;
            style.OutlineNumberingLevel = OutlineNumberingLevel;

            foreach (StyleMapping mapping in mappings)
            {
                style.mappings.Add(mapping.Clone());
            }

            style.textProperties = textProperties.Clone();

            return style;
        }

        /// <summary>
        /// Both hooks hand back a new deep copy that is detached from this style.
        /// </summary>
        internal override Style ToOdfStyle()
        {
            return Clone();
        }

        internal override BaseStyle GetStyleClone()
        {
            return Clone();
        }

        /// <summary>
        /// Blocks are appended in cell, paragraph, text order, and each one is left out when its
        /// class's IsNullOrEmpty test accepts it.
        /// </summary>
        public override string ToString()
		{
            string properties = "";

            string value = cellProperties.ToString();

            if (!CellProperties.IsNullOrEmpty(value))
            {
                properties += value;
            }

            value = paragraphProperties.ToString();

            if (!ParagraphProperties.IsNullOrEmpty(value))
            {
                properties += value;
            }

            value = textProperties.ToString();

            if (!TextProperties.IsNullOrEmpty(value))
            {
                properties += value;
            }         

            return PrintStyleStart(properties);
		}

		/// <summary>
		/// Returns the live object rather than a copy, so changes made through it appear in later
		/// ToString output.
		/// </summary>
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
        }

        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return paragraphProperties;
            }
        }

        public CellProperties CellProperties
        {
            get
            {
                return cellProperties;
            }
        }
	}
}
