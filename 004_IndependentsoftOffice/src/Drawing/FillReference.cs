/*
 * Models a fillRef element as an integer style index plus an optional color. Parse takes idx from
 * the start tag, then walks the content and keeps whichever of six color element kinds it meets,
 * stopping at the closing fillRef. Clone copies the index and clones the color through
 * CloneColorChoice. ToString writes an a:fillRef string that leaves out idx while the index is
 * unset.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class FillReference
    {
        private ColorChoice colorChoice;
        /// <summary>
        /// -1 marks an absent index. ToString writes idx only for values above -1.
        /// </summary>
        private int styleMatrixIndex = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public FillReference()
        {
        }

        internal FillReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fillRef";

            // This is read while the reader is still on the start tag. int.Parse throws on text
            // that is not an integer or is out of range.
            string hstMatrixIndexValue = reader.XmlReader.GetAttribute("idx");

            if (hstMatrixIndexValue != null && hstMatrixIndexValue.Length > 0)
            {
                styleMatrixIndex = int.Parse(hstMatrixIndexValue);
            }

            // Every recognised color element replaces colorChoice, so when several appear only the
            // last one survives. Each color class receives the reader and parses its own element.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // A self-closing <a:fillRef idx="1"/> ends the loop in its first pass and leaves
                // colorChoice null.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies FillReference structure.
        /// </summary>
        /// <returns>Returns copy of FillReference</returns>
        public FillReference Clone()
        {
            FillReference fillReference = new FillReference();

            if (colorChoice != null)
            {
                // CloneColorChoice is called through the base type, so this works for any of the
                // color kinds without checking which one is held.
                fillReference.colorChoice = colorChoice.CloneColorChoice();
            }

            fillReference.styleMatrixIndex = this.styleMatrixIndex;

            return fillReference;
        }

        /// <summary>
        /// Returns the XML representation of FillReference.
        /// </summary>
        /// <returns>Returns the XML representation of FillReference</returns>
        public override string ToString()
        {
            string indexXml = "";

            // Example: index 0 gives <a:fillRef idx="0">. The default -1, or any other negative
            // value, gives <a:fillRef> with no attribute.
            if (styleMatrixIndex > -1)
            {
                indexXml += " idx=\"" + styleMatrixIndex.ToString() + "\"";
            }

            string returnValue = "<a:fillRef" + indexXml + ">";

            // Open and close tags are always written, even when there is no color.
            if (colorChoice != null)
            {
                returnValue += colorChoice.ToString();
            }

            returnValue += "</a:fillRef>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets the color choice.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int StyleMatrixIndex
        {
            get { return styleMatrixIndex; }
            // Any int is accepted. Values below 0 are not written out.
            set { styleMatrixIndex = value; }
        }
    }
}
