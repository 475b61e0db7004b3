using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Specifies transformations for each shape based on its associated Style Labels.
    /// </summary>
    public class ColorTransformStyleLabel
    {
        /// <summary>
        /// Each list is optional; null means the child element is absent and nothing is written for
        /// it.
        /// </summary>
        private EffectColorList effectColorList;
        private FillColorList fillColorList;
        private LineColorList lineColorList;
        private TextEffectColorList textEffectColorList;
        private TextFillColorList textFillColorList;
        private TextLineColorList textLineColorList;
        private string name;

        /// <summary>
        /// Initializes a new instance of the ColorTransformStyleLabel class.
        /// </summary>
        public ColorTransformStyleLabel()
        {
        }

        internal ColorTransformStyleLabel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the six optional color lists of one styleLbl, in any order. If a list appears
        /// twice, the later one replaces the earlier.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string STYLE_LABEL_ELEMENT = "styleLbl";

            name = reader.XmlReader.GetAttribute("name");

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    effectColorList = new EffectColorList(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    fillColorList = new FillColorList(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "linClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    lineColorList = new LineColorList(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txEffectClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    textEffectColorList = new TextEffectColorList(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txFillClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    textFillColorList = new TextFillColorList(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txLinClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    textLineColorList = new TextLineColorList(reader);
                }

                // Stops on the styleLbl end tag or on a self-closing styleLbl, so a label without
                // children is read with no lists.
                if (reader.XmlReader.LocalName == STYLE_LABEL_ELEMENT && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }      

        /// <summary>
        /// Creates a new ColorTransformStyleLabel that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ColorTransformStyleLabel that is a copy of this instance.</returns>
        public ColorTransformStyleLabel Clone()
        {
            ColorTransformStyleLabel colorTransformStyleLabel = new ColorTransformStyleLabel();

            // Each present list is cloned; missing lists stay null in the copy.
            if (this.effectColorList != null)
            {
                colorTransformStyleLabel.effectColorList = effectColorList.Clone();
            }

            if (this.fillColorList != null)
            {
                colorTransformStyleLabel.fillColorList = fillColorList.Clone();
            }

            if (this.lineColorList != null)
            {
                colorTransformStyleLabel.lineColorList = lineColorList.Clone();
            }

            if (this.textEffectColorList != null)
            {
                colorTransformStyleLabel.textEffectColorList = textEffectColorList.Clone();
            }

            if (this.textFillColorList != null)
            {
                colorTransformStyleLabel.textFillColorList = textFillColorList.Clone();
            }

            if (this.textLineColorList != null)
            {
                colorTransformStyleLabel.textLineColorList = textLineColorList.Clone();
            }

            colorTransformStyleLabel.name = name;

            return colorTransformStyleLabel;
        }

        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Lists are written in a fixed order: fill, line, effect, text line, text fill, text
            // effect. This order does not depend on how they were read or set.
            string text = "<dgm:styleLbl" + attributes + ">";

            if (fillColorList != null)
            {
                text += fillColorList.ToString();
            }

            if (lineColorList != null)
            {
                text += lineColorList.ToString();
            }

            if (effectColorList != null)
            {
                text += effectColorList.ToString();
            }           

            if (textLineColorList != null)
            {
                text += textLineColorList.ToString();
            }

            if (textFillColorList != null)
            {
                text += textFillColorList.ToString();
            }

            if (textEffectColorList != null)
            {
                text += textEffectColorList.ToString();
            }

            text += "</dgm:styleLbl>";

            return text;
        }

        /// <summary>
        /// Gets or sets a list of color choices that will be applied to the effect properties of the target shape.
        /// </summary>
        public EffectColorList EffectColorList
        {
            get
            {
                return effectColorList;
            }
            set
            {
                effectColorList = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of color choices that will be applied to the fill properties of the target shape.
        /// </summary>
        public FillColorList FillColorList
        {
            get
            {
                return fillColorList;
            }
            set
            {
                fillColorList = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of color choices that will be applied to the line properties of the target shape.
        /// </summary>
        public LineColorList LineColorList
        {
            get
            {
                return lineColorList;
            }
            set
            {
                lineColorList = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of color choices to be applied to the effect properties of a text run of the target shape.
        /// </summary>
        public TextEffectColorList TextEffectColorList
        {
            get
            {
                return textEffectColorList;
            }
            set
            {
                textEffectColorList = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of color choices to be applied to the fill properties of a text run of the target shape.
        /// </summary>
        public TextFillColorList TextFillColorList
        {
            get
            {
                return textFillColorList;
            }
            set
            {
                textFillColorList = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of color choices to be applied to the line properties of a text run of the target shape.
        /// </summary>
        public TextLineColorList TextLineColorList
        {
            get
            {
                return textLineColorList;
            }
            set
            {
                textLineColorList = value;
            }
        }

        /// <summary>
        /// Gets or sets the style label name defined in the colorsDef file which is to be matched to the shape in the diagram.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
