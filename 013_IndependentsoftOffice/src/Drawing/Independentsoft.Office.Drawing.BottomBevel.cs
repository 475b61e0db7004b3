/*
 * Models a DrawingML bottom bevel with an optional width, height and preset shape. It is read from
 * an XML element and written back as a self-closing element. The internal constructor takes the
 * attributes of the reader's current element, then advances the reader to that element's end tag,
 * or leaves it in place if the element is empty. Clone and the properties work on the same three
 * fields. ToString emits only the attributes that are set, writing sizes in English Metric Units.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class BottomBevel
    {
        private Unit height;
        private Unit width;
        private BevelPresetType presetType = BevelPresetType.None;

        public BottomBevel()
        {
        }

        internal BottomBevel(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlNamespaceReader reader)
        {
            string readerName = "bottomBevel";

            string w = reader.Reader.GetAttribute("w");
            string h = reader.Reader.GetAttribute("h");
            string prst = reader.Reader.GetAttribute("prst");

            // A missing or empty attribute leaves the field null, or None for the preset, so
            // ToString later omits it.
            if (w != null && w.Length > 0)
            {
                width = new Unit(w);
            }
            if (h != null && h.Length > 0)
            {
                height = new Unit(h);
            }
            if (prst != null && prst.Length > 0)
            {
                presetType = Converter.ToBevelPresetType(prst);
            }

            // The loop stops only on a bottomBevel in the DrawingML main namespace. An empty
            // element breaks at once without reading, while a non-empty one reads on until its end
            // tag.
            while (true)
            {
                if (reader.Reader.LocalName == readerName && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" &&
                    (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public BottomBevel Clone()
        {
            // Null sizes stay null on the copy; set sizes go through Unit.Clone, and the preset
            // enum is assigned directly.
            BottomBevel bottomBevel = new BottomBevel();            

            if(height != null)
            {
                bottomBevel.height = height.Clone();
            }

            if(width != null)
            {
                bottomBevel.width = width.Clone();
            }

            bottomBevel.presetType = presetType;

            return bottomBevel;
        }

        public override string ToString()
        {
            string widthAttributeValue = "";
            string heightAttributeValue = "";
            string presetTypeAttributeValue = "";
            
            if (width != null)
            {
                widthAttributeValue += " w=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (height != null)
            {
                heightAttributeValue += " h=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            // None stands for no preset, so no prst attribute is written for it.
            if (presetType != BevelPresetType.None)
            {
                presetTypeAttributeValue = " prst=\"" + Converter.ToString(presetType) + "\"";
            }
            
            return  "<a:bottomBevel" + widthAttributeValue + heightAttributeValue + presetTypeAttributeValue + "/>";
        }

        public Unit Height
        {
            get { return height; }
            set { height = value; }
        }

        public Unit Width
        {
            get { return width; }
            set { width = value; }
        }

        public BevelPresetType PresetType
        {
            get { return presetType; }
            set { presetType = value; }
        }
    }
}
