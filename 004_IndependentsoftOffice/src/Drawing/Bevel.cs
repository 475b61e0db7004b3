using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the non-shaded 3-D edge. 
    /// </summary>
    public class Bevel
    {
        /// <summary>
        /// Null width or height means the attribute is omitted.
        /// </summary>
        Unit height;
        Unit width;
        /// <summary>
        /// None means "no preset", and no prst attribute is written then.
        /// </summary>
        BevelPresetType presetType = BevelPresetType.None;

        /// <summary>
        /// Initializes a new instance of the Bevel class.
        /// </summary>
        public Bevel()
        {

        }

        internal Bevel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "bevel";

            string heightString = reader.XmlReader.GetAttribute("h");
            string widthString = reader.XmlReader.GetAttribute("w");
            string presetTypeString = reader.XmlReader.GetAttribute("prst");

            if (heightString != null && heightString.Length > 0)
            {
                // The attribute text is passed unchanged to Unit; a missing or empty value leaves
                // the field null.
                height = new Unit(heightString);
            }
            if (widthString != null && widthString.Length > 0)
            {
                width = new Unit(widthString);
            }
            if (presetTypeString != null && presetTypeString.Length > 0)
            {
                // Conversion of the preset string is done entirely by DrawingEnumUtil.
                presetType = DrawingEnumUtil.ParseBevelPresetType(presetTypeString);
            }

            // Skips any content up to the closing or self-closing bevel tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public Bevel Clone()
        {
            Bevel clone = new Bevel();

            if (height != null)
            {
                clone.height = height.Clone();
            }
            if (width != null)
            {
                clone.width = width.Clone();
            }
            // The enum is a value type, so plain assignment already copies it.
            clone.presetType = presetType;

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Written as w, h, then prst, with sizes in English Metric Units.
            if (width != null)
            {
                attributes += " w=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (height != null)
            {
                attributes += " h=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }
            if (presetType != BevelPresetType.None)
            {
                attributes += " prst=\"" + DrawingEnumUtil.ParseBevelPresetType(presetType) + "\"";
            }

            return "<a:bevel" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the height of the top.
        /// </summary>
        public Unit Height
        {
            get { return height; }
            set { height = value; }
        }
        /// <summary>
        /// Returns or sets the width of the top.
        /// </summary>
        public Unit Width
        {
            get { return width; }
            set { width = value; }
        }
        /// <summary>
        /// Returns or sets the preset type of the bevel.
        /// </summary>
        public BevelPresetType PresetType
        {
            get { return presetType; }
            set { presetType = value; }
        }
    }
}
