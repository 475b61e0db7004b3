/*
 * Stores the top bevel settings of a bevelT element: width, height and a preset type. Parse reads
 * the w, h and prst attributes and moves the reader to the element's end. Clone copies the
 * settings, duplicating the Unit values. ToString writes a self-closing <a:bevelT/> with only the
 * attributes that are set.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class TopBevel
    {
        /// <summary>
        /// BevelPresetType.None stands for "no prst attribute", so ToString writes no prst in that
        /// case.
        /// </summary>
        private BevelPresetType presetType = BevelPresetType.None;

        private Unit height;
        private Unit width;

        public TopBevel()
        {
        }

        /// <summary>
        /// Expects the reader on the bevelT start tag, where the attributes are read.
        /// </summary>
        internal TopBevel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String startName = "bevelT";

            String heightAttributeValue = reader.XmlReader.GetAttribute("h");
            String widthAttributeValue = reader.XmlReader.GetAttribute("w");
            String presetTypeAttributeValue = reader.XmlReader.GetAttribute("prst");

            if (heightAttributeValue != null && heightAttributeValue.Length > 0)
            {
                height = new Unit(heightAttributeValue);
            }
            if (widthAttributeValue != null && widthAttributeValue.Length > 0)
            {
                width = new Unit(widthAttributeValue);
            }
            if (presetTypeAttributeValue != null && presetTypeAttributeValue.Length > 0)
            {
                presetType = DrawingEnumUtil.ParseBevelPresetType(presetTypeAttributeValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TopBevel Clone()
        {
            TopBevel topBevel = new TopBevel();

            // Each Unit is cloned only when present, so a null width or height stays null in the
            // copy.
            if (this.height != null)
            {
                topBevel.height = this.height.Clone();
            }
            if (this.width != null)
            {
                topBevel.width = this.width.Clone();
            }

            topBevel.presetType = this.presetType;

            return topBevel;
        }

        public override string ToString()
        {
            String returnValue = "";

            // The attributes are written in the order w, h, prst, and sizes are converted with
            // ToEnglishMetricUnit. With none set, the result is <a:bevelT/>.
            if (width != null)
            {
                returnValue += " w=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (height != null)
            {
                returnValue += " h=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (presetType != BevelPresetType.None)
            {
                returnValue += " prst=\"" + DrawingEnumUtil.ParseBevelPresetType(presetType) + "\"";
            }

            return "<a:bevelT" + returnValue + "/>";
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
