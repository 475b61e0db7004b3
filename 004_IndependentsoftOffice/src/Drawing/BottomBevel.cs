/*
 * Models the a:bevelB element: a bevel's width, height and preset type. Parse reads the w, h and
 * prst attributes and advances the reader to the element's end. Clone copies the values using new
 * Unit objects. ToString writes whichever values are set as a self-closing element, converting the
 * sizes to English Metric Units.
 */
namespace Independentsoft.Office.Drawing
{
    public class BottomBevel
    {
        /// <summary>
        /// Null means the attribute is absent, and ToString does not write it.
        /// </summary>
        private Unit height;
        private Unit width;
        /// <summary>
        /// None means no prst attribute. Any other value is converted to and from its attribute
        /// text through DrawingEnumUtil.
        /// </summary>
        private BevelPresetType presetType = BevelPresetType.None;

        public BottomBevel()
        {

        }

        internal BottomBevel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "bevelB";

            string heightValue = reader.XmlReader.GetAttribute("h");
            string widthValue = reader.XmlReader.GetAttribute("w");
            string presetTypeValue = reader.XmlReader.GetAttribute("prst");

            if (heightValue != null && heightValue.Length > 0)
            {
                height = new Unit(heightValue);
            }

            if (widthValue != null && widthValue.Length > 0)
            {
                width = new Unit(widthValue);
            }

            if (presetTypeValue != null && presetTypeValue.Length > 0)
            {
                // Only a non-empty prst is parsed; an absent or empty one leaves the preset at
                // None.
                presetType = DrawingEnumUtil.ParseBevelPresetType(presetTypeValue);
            }
            
            while (true)
            {
                // Stops on the bevelB end tag, or at once when the element is self-closing,
                // leaving the reader there for the caller.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BottomBevel Clone()
        {
            BottomBevel copy = new BottomBevel();

            // Each size is cloned only when set, so the copy shares no Unit objects with the
            // original.
            if(height != null)
            {
                copy.height = height.Clone();
            }

            if(width != null)
            {
                copy.width = width.Clone();
            }

            copy.presetType = presetType;

            return copy;
        }

        public override string ToString()
        {
            string temp = "";

            // Writes w before h, the reverse of the field order, and converts each size through
            // ToEnglishMetricUnit.
            if (width != null)
            {
                temp = temp + " w=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (height != null)
            {
                temp = temp + " h=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (presetType != BevelPresetType.None)
            {
                temp = temp + " prst=\"" + DrawingEnumUtil.ParseBevelPresetType(presetType) + "\"";
            }


            return "<a:bevelB" + temp + "/>";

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
