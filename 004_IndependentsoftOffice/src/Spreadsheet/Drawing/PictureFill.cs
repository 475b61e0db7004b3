/*
 * Holds the image fill of a drawing picture: the image itself (blip), an optional crop rectangle,
 * stretch or tile mode, a dpi value and a rotate-with-shape flag. The reader constructor walks the
 * XML from the blipFill start element to its end tag. Each child it recognizes is handed to that
 * type's own reader constructor, and AlternateContent blocks are kept as raw XML. Clone makes a
 * deep copy of every part that is present, and ToString rebuilds the xdr:blipFill element in a
 * fixed order. Picture reaches the image and fill settings through the internal properties at the
 * end.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class PictureFill
    {
        private Blip blip = new Blip();

        /// <summary>
        /// A value of -1 means "not set". ToString writes dpi only when it is above -1, so a parsed
        /// dpi="0" is written back, but the default is left out.
        /// </summary>
        private int dpi = -1;
        /// <summary>
        /// ToString writes the attribute only when it is true, so a parsed rotWithShape="false" is
        /// dropped on output.
        /// </summary>
        private bool rotateWithShape = false;
        private SourceRectangle sourceRectangle;
        private Stretch stretch;
        private Tile tile;

        /// <summary>
        /// Holds the raw outer XML of every mc:AlternateContent child met while parsing, joined in
        /// reading order. ToString writes it back right after the opening tag.
        /// </summary>
        private string alternateContentXml;

        public PictureFill()
        {
        }

        internal PictureFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the blipFill start element. Attributes are read before the loop
        /// because the first Read moves the reader off that element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "blipFill";

            string dpiValue = reader.XmlReader.GetAttribute("dpi");
            string rotWithShapeValue = reader.XmlReader.GetAttribute("rotWithShape");

            if (dpiValue != null && dpiValue.Length > 0)
            {
                // int.Parse throws on text that is not a whole number, such as "96.5".
                dpi = int.Parse(dpiValue);
            }

            if (rotWithShapeValue != null && rotWithShapeValue.Length > 0)
            {
                rotateWithShape = DrawingEnumUtil.ParseBoolean(rotWithShapeValue);
            }

            while (true)
            {
                // This branch does not call Read, because ReadOuterXml already moves the reader
                // past the whole element. The next iteration then looks at whichever node the
                // reader landed on.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
                {
                    if (alternateContentXml == null)
                    {
                        alternateContentXml = reader.XmlReader.ReadOuterXml();
                        alternateContentXml = Util.DeclareCompatibilityPrefixes(alternateContentXml);
                    }
                    else
                    {
                        // Second and later blocks are appended to the first, so two
                        // AlternateContent children come out back to back in one string.
                        alternateContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                    }
                }
                else
                {
                    // Children are matched by local name in the DrawingML main namespace. A
                    // repeated child replaces the earlier one, and unrecognised nodes are stepped
                    // over one Read at a time.
                    if (reader.XmlReader.LocalName == "blip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        blip = new Blip(reader);
                    }
                    else if (reader.XmlReader.LocalName == "stretch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        stretch = new Stretch(reader);
                    }
                    else if (reader.XmlReader.LocalName == "srcRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        sourceRectangle = new SourceRectangle(reader);
                    }
                    else if (reader.XmlReader.LocalName == "tile" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        tile = new Tile(reader);
                    }

                    // The loop stops at the blipFill end tag. For an empty <xdr:blipFill/> it
                    // stops on the first pass, leaving every field at its default.
                    if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// The blip, crop rectangle, stretch and tile are copied through their own Clone. The
        /// AlternateContent string is shared, which is enough because strings cannot be changed.
        /// </summary>
        internal PictureFill Clone()
        {
            PictureFill copy = new PictureFill();

            if (this.blip != null)
            {
                copy.blip = this.blip.Clone();
            }

            copy.dpi = this.dpi;
            copy.rotateWithShape = this.rotateWithShape;
            copy.alternateContentXml = this.alternateContentXml;

            if (this.sourceRectangle != null)
            {
                copy.sourceRectangle = this.sourceRectangle.Clone();
            }

            if (this.stretch != null)
            {
                copy.stretch = this.stretch.Clone();
            }

            if (this.tile != null)
            {
                copy.tile = this.tile.Clone();
            }

            return copy;
        }

        /// <summary>
        /// The output order is: attributes, AlternateContent, blip, srcRect, stretch, tile. With
        /// dpi -1, the flag false, no other parts and a blip whose text Blip.IsEmpty rejects, the
        /// result is "&lt;xdr:blipFill&gt;&lt;/xdr:blipFill&gt;", the exact string IsEmpty matches.
        /// </summary>
        public override string ToString()
        {
            string xlsx = "";

            if (dpi > -1)
            {
                xlsx += " dpi=\"" + dpi.ToString() + "\"";
            }

            if (rotateWithShape)
            {
                xlsx += " rotWithShape=\"true\"";
            }

            string xdr = "<xdr:blipFill" + xlsx + ">";

            if (alternateContentXml != null && alternateContentXml.Length > 0)
            {
                xdr += alternateContentXml;
            }

            // blip must not be null here, because its ToString is called before any check.
            string blipText = blip.ToString();

            if(!Blip.IsEmpty(blipText))
            {
                xdr += blipText;
            }

            if(sourceRectangle != null)
            {
                xdr += sourceRectangle.ToString();
            }

            if (stretch != null)
            {
                xdr += stretch.ToString();
            }

            if (tile != null)
            {
                xdr += tile.ToString();
            }

            xdr += "</xdr:blipFill>";

            return xdr;
        }

        /// <summary>
        /// Only this exact text counts as empty. Any attribute, child or extra whitespace makes the
        /// result false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if(value == "<xdr:blipFill></xdr:blipFill>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picture's image members (file name, buffer, effects, Load and Save) all go through this
        /// property, so setting it replaces the image those members act on.
        /// </summary>
        internal Blip Blip
        {
            get { return blip; }
            set { blip = value; }
        }

        internal SourceRectangle SourceRectangle
        {
            get { return sourceRectangle; }
            set { sourceRectangle = value; }
        }

        internal Stretch Stretch
        {
            get { return stretch; }
            set { stretch = value; }
        }

        internal Tile Tile
        {
            get { return tile; }
            set { tile = value; }
        }
    }
}
