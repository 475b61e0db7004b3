/*
 * Models one DrawingML gradient stop: an integer position from the pos attribute and one optional
 * color choice. The reader constructor parses pos, then scans child nodes up to the closing gs tag
 * and keeps the last color element found. Clone copies the position and deep-copies the color.
 * ToString writes a gs element and omits pos while the position is unset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GradientStop
    {
        private ColorChoice colorChoice;
        /// <summary>
        /// -1 marks an unset position; any value above -1, including 0, counts as set.
        /// </summary>
        private int position = -1;

        public GradientStop()
        {
        }
        

        internal GradientStop(XmlReader reader)
        {
            ParseAttributes(reader);
        }

        private void ParseAttributes(XmlReader reader)
        {
            string attribute = reader.GetAttribute("pos");

            if (attribute != null)
            {
                if (attribute.Length > 0)
                {
                    // Int32.Parse throws FormatException for text such as "50%" and
                    // OverflowException beyond Int32 range, so a bad pos aborts construction.
                    position = Int32.Parse(attribute);
                }
            }

            // One of six color elements sets colorChoice, and later ones overwrite earlier ones.
            // Read skips anything else.
            while (true)
            {
                if (reader.LocalName == "hslClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new HslColor(reader);
                    }
                }
                else if (reader.LocalName == "prstClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new PresetColor(reader);
                    }
                }
                else if (reader.LocalName == "schemeClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new SchemeColor(reader);
                    }
                }
                else if (reader.LocalName == "scrgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new RgbColor(reader);
                    }
                }
                else if (reader.LocalName == "srgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new RgbHexColor(reader);
                    }
                }
                else if (reader.LocalName == "sysClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new SystemColor(reader);
                    }
                }

                // The loop exits only on the gs end tag or an empty <gs/>; nested elements with
                // other names never stop the scan.
                if (reader.LocalName == "gs" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }


        public GradientStop Clone()
        {
            GradientStop clone = new GradientStop();

            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.Clone();
            }

            // Position is a plain int, so it is copied by value, including the -1 unset marker.
            clone.position = position;

            return clone;
        }

        public override string ToString()
        {
            string xml = "<gs xmlns=\"\"";
            
            // A stop with Position 0 writes pos="0". With -1, or any negative value set through
            // Position, the attribute is left out. For example, position 50000 gives <gs xmlns=""
            // pos="50000">.
            if (position > -1)
            {
                xml = xml + " pos=\""+position.ToString()+"\"";
            }

            xml = xml + ">";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString(); 
            }

            xml += "</gs>";

            return xml;
        }

        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

        /// <summary>
        /// No range check is made, so a negative value just suppresses pos on output.
        /// </summary>
        public int Position
        {
            get { return position; }
            set { position = value; }
        }
    }
}
