/*
 * Represents a DrawingML preset shape geometry: a shape type plus a list of shape guides, read
 * from an a:prstGeom element and written back as XML text. Load takes the prst attribute and then
 * uses an inner loop that collects each guide inside the avLst child into the guide list. ToString
 * writes the type and the guides in list order. Clone copies each guide separately.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class PresetGeometry
    {
        /// <summary>
        /// None means no prst attribute. ToString then leaves the attribute out.
        /// </summary>
        private ShapeType prst = ShapeType.None;
        /// <summary>
        /// This list is returned as-is by ShapeGuides, so callers add and remove guides on this
        /// instance directly.
        /// </summary>
        private IList<ShapeGuide> avLst = new List<ShapeGuide>();

        public PresetGeometry()
        {
        }

        public PresetGeometry(ShapeType shapeType)
        {
            this.prst = shapeType;
        }

        /// <summary>
        /// Expects the reader to be positioned on the prstGeom start element, because Load reads
        /// the prst attribute from the current node first.
        /// </summary>
        internal PresetGeometry(OfficeReader reader)
        {
            Load(reader);  
        }

        private void Load(OfficeReader reader)
        {
            string ns = "http://schemas.openxmlformats.org/drawingml/2006/main";

            string prst = reader.XmlReader.GetAttribute(Attribute.Preset);

            if (prst != null)
            {
                if (prst.Length > 0)
                {
                    this.prst = ShapeConverter.ParsePreset(prst);
                }
            }

            while (true)
            {
                // When avLst starts, the inner loop takes over the reader until the avLst end tag,
                // or stops at once when avLst is self-closing. The outer end test then runs on
                // that node.
                if (reader.XmlReader.LocalName == Drawing.Element.AdjustValueList && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    while (true)
                    {
                        // Guide elements are collected only while inside avLst. The IsStartElement
                        // test keeps a guide's end tag from adding a second entry.
                        if (reader.XmlReader.LocalName == Drawing.Element.FormulaGuide && reader.XmlReader.NamespaceURI == ns)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                ShapeGuide shapeGuide = new ShapeGuide(reader);
                                avLst.Add(shapeGuide);
                            }
                        }

                        if (reader.XmlReader.LocalName == Drawing.Element.AdjustValueList && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }

                }

                // This stops on the closing prstGeom tag, or on the first pass if prstGeom is
                // self-closing. The reader is left on that node.
                if (reader.XmlReader.LocalName == Element.PresetGeometry && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }                

        }

        /// <summary>
        /// Makes a deep copy. Guides are cloned one by one, so changing a guide in the copy does
        /// not change the original.
        /// </summary>
        public PresetGeometry Clone()
        {
            PresetGeometry clone = new PresetGeometry();

            foreach (ShapeGuide shapeGuide in this.avLst)
            {
                clone.avLst.Add(shapeGuide.Clone());
            }

            clone.prst = this.prst;

            return clone;
        }

        public override string ToString()
        {
            string str = "";

            str += "<a:prstGeom";

            if (prst != ShapeType.None)
            {
                str += " prst=\"" + ShapeConverter.ToString(prst) + "\"";
            }

            str += ">";

            // The avLst wrapper is always written, even when the list is empty, which gives
            // <a:avLst></a:avLst>.
            str += "<a:avLst>";

            for (int i = 0; i < avLst.Count; i++)
            {
                str += avLst[i].ToString();
            }

            str += "</a:avLst>";

            str += "</a:prstGeom>";

            return str;
        }

        public ShapeType ShapeType
        {
            get { return prst; }
            set { this.prst = value; }
        }

        public IList<ShapeGuide> ShapeGuides
        {
            get { return avLst; }
        }
    }
}
