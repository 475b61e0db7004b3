/*
 * Holds a picture's shape properties and writes them as a p:spPr element: the rot and bwMode
 * attributes, the image read from blipFill, and optional srcRect, stretch and tile children. Load
 * reads the attributes, then walks the reader to the spPr end tag, building each child with its
 * reader constructor. Clone deep copies the children through their own Clone methods. ToString
 * writes the attributes first, then image, cropping, stretch and tile in that order, whatever
 * order they were read in.
 */
namespace Independentsoft.Office.Presentation.Drawing
{
internal class PictureShapeElement
    {
        /// <summary>
        /// Holds the integer from the rot attribute, with -1 meaning none; ToString writes rot only
        /// above -1, so rot="90" loads as 90 and is written back, while a negative value is read
        /// but not written.
        /// </summary>
        private int style = -1;
        /// <summary>
        /// Holds Util.ParseBoolean's result for bwMode; when true, ToString writes bwMode="auto".
        /// </summary>
        private bool rotation = false;
        /// <summary>
        /// Starts as an empty Blip rather than null, so ToString can call it unguarded.
        /// </summary>
        private Independentsoft.Office.Drawing.Blip image = new Independentsoft.Office.Drawing.Blip();
        /// <summary>
        /// For these three children, null means absent and ToString skips them.
        /// </summary>
        private Independentsoft.Office.Drawing.SourceRectangle sourceRectangle = null;
        private Independentsoft.Office.Drawing.Stretch stretch = null;
        private Independentsoft.Office.Drawing.Tile tile = null;

        public PictureShapeElement() { }

        internal PictureShapeElement(InternalXmlReader reader)
        {
            Load(reader);
        }

        private void Load(InternalXmlReader reader)
        {
            // Attributes are read while the reader is still on the spPr start tag, before the loop
            // moves it away.
            string rotationValue = reader.XmlReader.GetAttribute("rot");
            string blackWhiteMode = reader.XmlReader.GetAttribute("bwMode");

            if (rotationValue != null && rotationValue.Length > 0)
            {
                // int.Parse throws FormatException for a non-integer value and OverflowException
                // outside Int32 range.
                style = int.Parse(rotationValue);
            }
            if (blackWhiteMode != null && blackWhiteMode.Length > 0)
            {
                rotation = Independentsoft.Office.Util.ParseBoolean(blackWhiteMode);
            }

            while (true)
            {
                // Children are matched by local name and the DrawingML main namespace wherever the
                // reader meets them before the spPr end tag; a later match of the same name
                // replaces the earlier object.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    image = new Independentsoft.Office.Drawing.Blip(reader);
                }
                else if (reader.XmlReader.LocalName == "srcRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    sourceRectangle = new Independentsoft.Office.Drawing.SourceRectangle(reader);
                }
                else if (reader.XmlReader.LocalName == "stretch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    stretch = new Independentsoft.Office.Drawing.Stretch(reader);
                }
                else if (reader.XmlReader.LocalName == "tile" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    tile = new Independentsoft.Office.Drawing.Tile(reader);
                }

                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    // A self-closing spPr ends the loop at once, so only the attributes are set.
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureShapeElement Clone()
        {
            PictureShapeElement img = new PictureShapeElement();

            if (image != null)
            {                
                // The image is copied with Blip.Clone, so the copy gets its own image object.
                img.image = image.Clone();
            }

            img.rotation = rotation;

            if (sourceRectangle != null)
            {
                img.sourceRectangle = sourceRectangle.Clone();
            }

            if (stretch != null)
            {
                img.stretch = stretch.Clone();
            }

            if (tile != null)
            {
                img.tile = tile.Clone();
            }

            // Value fields are copied directly; null children stay null in the copy.
            img.style = style;
            
            return img;
        }

        public override string ToString()
        {
            string xml = "";

            if (style > -1)
            {
                xml += " rot=\"" + style.ToString() + "\"";
            }
            if (rotation)
            {
                xml += " bwMode=\"auto\"";
            }

            // For example, style 0, rotation true, an empty image and only a stretch give <p:spPr
            // rot="0" bwMode="auto">, then the stretch markup, then </p:spPr>.
            string value = "<p:spPr" + xml + ">";

            string image = this.image.ToString();
            // The image markup is left out when Blip.IsEmpty reports it as empty. Cropping and fill mode
            // are still written after it.
            if (!Independentsoft.Office.Drawing.Blip.IsEmpty(image))
            {
                value += image;

            }

            if (sourceRectangle != null)
            {
                value += sourceRectangle.ToString();
            }

            if (stretch != null)
            {
                value += stretch.ToString();
            }

            if (tile != null)
            {
                value += tile.ToString();
            }

            value += "</p:spPr>";

            return value;
        }

        /// <summary>
        /// Matches ToString's output only when no attribute was written, the image was dropped and
        /// the other children added no text.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<p:spPr></p:spPr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ToString calls image.ToString without a null check, so setting this to null makes
        /// ToString throw NullReferenceException, while Clone accepts null.
        /// </summary>
        internal Independentsoft.Office.Drawing.Blip Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// Setting this, Stretch or Tile to null removes that child from ToString's output.
        /// </summary>
        internal Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
        {
            get
            {
                return sourceRectangle;
            }
            set
            {
                sourceRectangle = value;
            }
        }

        internal Independentsoft.Office.Drawing.Stretch Stretch
        {
            get
            {
                return stretch;
            }
            set
            {
                stretch = value;
            }
        }

        internal Independentsoft.Office.Drawing.Tile Tile
        {
            get
            {
                return tile;
            }
            set
            {
                tile = value;
            }
        }
    }
}
