/*
 * Reads and writes a preset text warp element in the drawing namespace. The prst attribute becomes
 * a TextShapeType, and each gd child inside an avLst becomes a ShapeGuide. Parse walks the reader
 * from the start tag to the end tag, ToString rebuilds the markup from the fields, and Clone
 * copies every field. The shapeGuidesPresent flag is shared by all three, so an avLst with no
 * guides survives a read, a copy and a write.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class PresetTextWarp
    {

        public TextShapeType ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        public IList<ShapeGuide> ShapeGuides
        {
            get { return shapeGuides; }
        }

        /// <summary>
        /// Set only by Parse or Clone when an avLst element was seen, even an empty one; ToString
        /// uses it to write an avLst that holds no guides.
        /// </summary>
        private bool shapeGuidesPresent;

        private TextShapeType shapeType = TextShapeType.None;
        private IList<ShapeGuide> shapeGuides = new List<ShapeGuide>();

        public PresetTextWarp()
        {

        }

        internal PresetTextWarp(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "prstTxWarp";
            // The attribute is read before any Read, so the caller must have the reader on the
            // prstTxWarp start tag; an absent or empty prst leaves ShapeType at None.
            string prst = reader.XmlReader.GetAttribute("prst");

            if (prst != null && prst.Length > 0)
            {
                shapeType = DrawingEnumUtil.ParseTextShapeType(prst);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "avLst" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    shapeGuidesPresent = true;

                    // Stays inside avLst until its end tag or an empty avLst tag, so gd elements
                    // elsewhere are not collected; the Read at the bottom moves on from wherever
                    // ShapeGuide left the reader.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "gd" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                        {
                            ShapeGuide shapeGuide = new ShapeGuide(reader);
                            shapeGuides.Add(shapeGuide);
                        }

                        if (reader.XmlReader.LocalName == "avLst" && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Stops on the closing prstTxWarp tag, or at once on an empty start tag, and
                // leaves the reader there for the caller.
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PresetTextWarp Clone()
        {
            PresetTextWarp presetTextWarp = new PresetTextWarp();
            presetTextWarp.shapeType = this.shapeType;

            // The copy's list holds what ShapeGuide.Clone returns for each guide, in the same
            // order.
            foreach (ShapeGuide item in this.shapeGuides)
            {
                presetTextWarp.shapeGuides.Add(item.Clone());
            }

            presetTextWarp.shapeGuidesPresent = this.shapeGuidesPresent;

            return presetTextWarp;
        }

        public override string ToString()
        {
            string attributes = "";

            if (shapeType != TextShapeType.None)
            {
                attributes += " prst=\"" + DrawingEnumUtil.ParseTextShapeType(shapeType) + "\"";
            }

            // The element always gets an explicit closing tag, even when nothing is inside it.
            string xml = "<a:prstTxWarp" + attributes + ">";

            // Example: a parsed empty avLst with no guides sets the flag and is written as
            // <a:avLst></a:avLst>, while a new instance with no guides writes no avLst at all.
            if (shapeGuidesPresent || shapeGuides.Count > 0)
            {
                xml += "<a:avLst>";

                for (int i = 0; i < shapeGuides.Count; i++)
                {
                    xml += shapeGuides[i].ToString();
                }

                xml += "</a:avLst>";
            }

            xml += "</a:prstTxWarp>";

            return xml;
        }
    }
}
