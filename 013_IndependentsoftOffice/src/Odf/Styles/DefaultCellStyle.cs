/*
 * Represents the document-wide default style for table cells, combining cell, paragraph and text
 * property groups. The reader constructor first sets the Cell family through the parameterless
 * constructor. Read then replaces each group whose child element appears before the default-style
 * element ends. ToString serializes each group, keeps only the non-empty ones, and hands the
 * combined content to the base DefaultStyle.ToString to wrap.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultCellStyle : DefaultStyle
    {
        /// <summary>
        /// Each group starts as an empty instance, so these fields are never null even when the XML
        /// has no matching child.
        /// </summary>
        private CellProperties cellProperties = new CellProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public DefaultCellStyle()
        {
            styleFamily        = StyleFamily.Cell;
        }

        internal DefaultCellStyle(StyleReader reader) : this()
        {
            Read(reader);
        }

        private void Read(StyleReader reader)
        {
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE))
            {
                // This test is separate from the paragraph/cell chain below, so a text-properties
                // match does not rule out another match on the same pass.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    textProperties = new TextProperties(reader);
                }

                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cell-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    cellProperties = new CellProperties(reader);
                }

                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // A self-closing default-style has no end tag, so this check stops the loop
                // instead of reading on into the following elements.
                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each property group is cloned, so the copy can be changed without affecting this style.
        /// </summary>
        public DefaultCellStyle Clone()
        {
            return new DefaultCellStyle()
            {
                cellProperties             = cellProperties.Clone(),
                styleFamily                = styleFamily,              
                paragraphProperties        = paragraphProperties.Clone(),
                textProperties             = textProperties.Clone()
            };
        }

        public override string ToString()
        {
            string xml = "";
   
            // Output order is cell, paragraph, text. A group whose string IsEmpty reports as empty
            // is left out, so an untouched style yields no child content.
            string cellPropertiesString = cellProperties.ToString();
            if (!CellProperties.IsEmpty(cellPropertiesString))
            {
                xml += cellPropertiesString;
            }

            string paragraphPropertiesString = paragraphProperties.ToString();
            if (!ParagraphProperties.IsEmpty(paragraphPropertiesString))
            {
                xml += paragraphPropertiesString;
            }
       
            string textPropertiesString = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesString))
            {
                xml += textPropertiesString;
            }

            return ToString(xml);
        }

        /// <summary>
        /// There is only a getter: callers change the returned object in place rather than
        /// replacing it.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        public ParagraphProperties ParagraphProperties
        {
            get { return paragraphProperties; }
        }

        public CellProperties CellProperties
        {
            get { return cellProperties; }
        }
    }
}
