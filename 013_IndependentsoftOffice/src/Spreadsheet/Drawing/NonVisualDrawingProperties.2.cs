/*
 * Holds the non-visual part of a spreadsheet picture: a PictureMark for the xdr:cNvPicPr element
 * and a CommonDrawingProperties for xdr:cNvPr. The reader constructor walks the xml until the
 * closing xdr:nvSpPr and hands each known child element to that type's own reader constructor.
 * ToString writes the two parts back inside an xdr:nvSpPr wrapper. Picture owns one instance and
 * forwards its ID, Name, Locking and similar properties through it.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class NonVisualDrawingProperties
    {
        /// <summary>
        /// Both fields start with empty instances and have no setters. They are replaced only by
        /// parsed or cloned instances, so Picture dereferences them without null checks.
        /// </summary>
        private PictureMark pictureMark = new PictureMark();
        private CommonDrawingProperties drawingProperties = new CommonDrawingProperties();

        public NonVisualDrawingProperties()
        {
        }

        internal NonVisualDrawingProperties(FormattingReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts on the xdr:nvSpPr start element. A child parser leaves the reader on that child's
        /// own closing tag, so the end check below does not fire for it, and Read then moves past
        /// it.
        /// </summary>
        private void Parse(FormattingReader reader)
        {
            string name = "";
            string ns = "";

            do
            {
                name = reader.XmlReader.LocalName;
                ns = reader.XmlReader.NamespaceURI;

                if (name == "cNvPicPr" && ns == Namespace.Xdr)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        pictureMark = new PictureMark(reader);
                    }
                }
                else if (name == "cNvPr" && ns == Namespace.Xdr)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        drawingProperties = new CommonDrawingProperties(reader);
                    }
                }

                // The IsEmptyElement test covers a self-closing <xdr:nvSpPr/>, which produces no
                // separate EndElement node; without it the loop would keep reading past the
                // element.
                if (reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == Namespace.Xdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public NonVisualDrawingProperties Clone()
        {
            NonVisualDrawingProperties nonVisualDrawingProperties = new NonVisualDrawingProperties();

            nonVisualDrawingProperties.pictureMark = pictureMark.Clone();
            nonVisualDrawingProperties.drawingProperties = drawingProperties.Clone();

            return nonVisualDrawingProperties;
        }
      
        public override string ToString()
        {
            string xml = "<xdr:nvSpPr>";

            // cNvPr is written before cNvPicPr whatever order the parsed xml used, and each part
            // is dropped when its own isNull recognises its text.
            string drawingPropertiesXml = drawingProperties.ToString();

            if (!CommonDrawingProperties.isNull(drawingPropertiesXml))
            {
                xml += drawingPropertiesXml;
            }

            string pictureMarkXml = pictureMark.ToString();

            if (!PictureMark.isNull(pictureMarkXml))
            {
                xml += pictureMarkXml;
            }

            xml += "</xdr:nvSpPr>";

            return xml;
        }

        /// <summary>
        /// Plain string equality, no xml parsing: returns true only when the text matches the fixed
        /// string built in s, so any whitespace or attribute difference gives false.
        /// </summary>
        public static bool isNull( string thisNonVisualPictureProperties )
        {
            string s = "<xdr:nvSpPr><xdr:cNvPr/>";
            s += "</xdr:nvSpPr>";

            if(thisNonVisualPictureProperties == s )
            {
                return true;
            }

            return false;
		}

        public PictureMark PictureMark
        {
            get
            {
                return pictureMark;
            }
        }

        public CommonDrawingProperties DrawingProperties
        {
            get
            {
                return drawingProperties;
            }
        }
    }
}
