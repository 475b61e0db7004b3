/*
 * Holds the attributes of a VML path element: the path value, text-box rectangle, limo point,
 * connection data, and on/off switches for fill, stroke, shadow, extrusion, arrowheads, gradients,
 * text paths and pen inset. The internal constructor copies the attributes from an XML reader
 * positioned on the path start tag. It then advances the reader to that element's end, keeping no
 * child content. ToString writes a self-closing v:path tag holding only values that differ from
 * their initial defaults. Clone makes an independent copy of every field.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Defines the path that the shape follows when it is displayed.
    /// </summary>
    public class ShapePath : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// displayArrowhead, enableGradient, insetStrokeFromPath and displayTextPath start false,
        /// so a missing or empty attribute leaves them off, and ToString writes them only when
        /// true, as "t".
        /// </summary>
        private bool displayArrowhead;
        /// <summary>
        /// String fields hold attribute text as read. Null means the attribute was absent and it is
        /// left out of ToString, while an empty string is kept and written back as an empty
        /// attribute.
        /// </summary>
        private string connectionPointConnectAngles;
        private string connectionPoint;
        /// <summary>
        /// None stands for no connecttype attribute; ToString writes o:connecttype only for other
        /// values.
        /// </summary>
        private ConnectType connectionPointType = ConnectType.None;
        /// <summary>
        /// Extrusion, fill, shadow and stroke start true, so only a false value is ever written
        /// out, as "f".
        /// </summary>
        private bool displayExtrusion = true;
        private bool displayFill = true;
        private bool enableGradient;
        private string id;
        private bool insetStrokeFromPath;
        private string limoStretchPoint;
        private bool displayShadow = true;
        private bool displayStroke = true;
        private string textBoxBoundingBox;
        private bool displayTextPath;
        private string val;

        public ShapePath()
        {
        }

        internal ShapePath(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parent = "path";

            // connectangles, connectlocs, connecttype and extrusionok are looked up in the Office
            // namespace, and every other attribute with no namespace.
            this.connectionPointConnectAngles = reader.XmlReader.GetAttribute("connectangles", "urn:schemas-microsoft-com:office:office");
            this.connectionPoint = reader.XmlReader.GetAttribute("connectlocs", "urn:schemas-microsoft-com:office:office");
            this.id = reader.XmlReader.GetAttribute("id");
            this.limoStretchPoint = reader.XmlReader.GetAttribute("limo");
            this.textBoxBoundingBox = reader.XmlReader.GetAttribute("textboxrect");
            this.val = reader.XmlReader.GetAttribute("v");

            string displayArrowheadValue = reader.XmlReader.GetAttribute("arrowok");
            string connectionPointTypeValue = reader.XmlReader.GetAttribute("connecttype", "urn:schemas-microsoft-com:office:office");
            string displayExtrusionValue = reader.XmlReader.GetAttribute("extrusionok", "urn:schemas-microsoft-com:office:office");
            string displayFillValue = reader.XmlReader.GetAttribute("fillok");
            string enableGradientValue = reader.XmlReader.GetAttribute("gradientshapeok");

            string insetStrokeFromPathValue = reader.XmlReader.GetAttribute("insetpenok");
            string displayShadowValue = reader.XmlReader.GetAttribute("shadowok");
            string displayStrokeValue = reader.XmlReader.GetAttribute("strokeok");
            string displayTextPathValue = reader.XmlReader.GetAttribute("textpathok");

            // Each flag changes only when its attribute has text, so an absent or empty attribute
            // keeps the field's initial value; the text is converted by
            // VmlEnumUtil.ParseTrueFalse.
            if (displayArrowheadValue != null && displayArrowheadValue.Length > 0)
            {
                this.displayArrowhead = VmlEnumUtil.ParseTrueFalse(displayArrowheadValue);
            }

            if (connectionPointTypeValue != null && connectionPointTypeValue.Length > 0)
            {
                this.connectionPointType = VmlEnumUtil.ParseConnectType(connectionPointTypeValue);
            }

            if (displayExtrusionValue != null && displayExtrusionValue.Length > 0)
            {
                this.displayExtrusion = VmlEnumUtil.ParseTrueFalse(displayExtrusionValue);
            }

            if (displayFillValue != null && displayFillValue.Length > 0)
            {
                this.displayFill = VmlEnumUtil.ParseTrueFalse(displayFillValue);
            }

            if (enableGradientValue != null && enableGradientValue.Length > 0)
            {
                this.enableGradient = VmlEnumUtil.ParseTrueFalse(enableGradientValue);
            }

            if (insetStrokeFromPathValue != null && insetStrokeFromPathValue.Length > 0)
            {
                this.insetStrokeFromPath = VmlEnumUtil.ParseTrueFalse(insetStrokeFromPathValue);
            }

            if (displayShadowValue != null && displayShadowValue.Length > 0)
            {
                this.displayShadow = VmlEnumUtil.ParseTrueFalse(displayShadowValue);
            }

            if (displayStrokeValue != null && displayStrokeValue.Length > 0)
            {
                this.displayStroke = VmlEnumUtil.ParseTrueFalse(displayStrokeValue);
            }

            if (displayTextPathValue != null && displayTextPathValue.Length > 0)
            {
                this.displayTextPath = VmlEnumUtil.ParseTrueFalse(displayTextPathValue);
            }

            // Advances until the reader is on the closing v:path tag, or stays on the start tag
            // when it is self-closing; any child nodes in between are read past and dropped.
            while (true)
            {
                if (reader.XmlReader.LocalName == parent && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // No content children are kept for a path, so a new empty list is returned on each
            // call.
            return new List<IContentElement>();
        }

        public ShapePath Clone()
        {
            // Every field is a string, bool or enum, so a field-by-field copy gives an object that
            // later changes to either side do not affect.
            ShapePath path = new ShapePath();

            path.connectionPoint = this.connectionPoint;
            path.connectionPointConnectAngles = this.connectionPointConnectAngles;
            path.connectionPointType = this.connectionPointType;
            path.displayArrowhead = this.displayArrowhead;
            path.displayExtrusion = this.displayExtrusion;
            path.displayFill = this.displayFill;
            path.displayShadow = this.displayShadow;
            path.displayStroke = this.displayStroke;
            path.displayTextPath = this.displayTextPath;
            path.enableGradient = this.enableGradient;
            path.id = this.id;
            path.insetStrokeFromPath = this.insetStrokeFromPath;
            path.limoStretchPoint = this.limoStretchPoint;
            path.textBoxBoundingBox = this.textBoxBoundingBox;
            path.val = this.val;

            return path;
        }

        /// <summary>
        /// These three explicit interface Clone methods all return the same typed copy, so callers
        /// holding the path through any of these interfaces still get a ShapePath.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Attributes are appended in a fixed order, with string values passed through
            // Util.EncodeEscapeCharacters before being quoted. A newly constructed ShapePath with
            // no changes gives just <v:path/>.
            string att = "";

            if (this.id != null)
            {
                att = att + " id=\"" + Util.EncodeEscapeCharacters(this.id) + "\"";
            }

            if (this.val != null)
            {
                att = att + " v=\"" + Util.EncodeEscapeCharacters(this.val) + "\"";
            }

            if (this.limoStretchPoint != null)
            {
                att = att + " limo=\"" + Util.EncodeEscapeCharacters(this.limoStretchPoint) + "\"";
            }

            if (this.textBoxBoundingBox != null)
            {
                att = att + " textboxrect=\"" + Util.EncodeEscapeCharacters(this.textBoxBoundingBox) + "\"";
            }

            // Flags that start true are written only when false, and those that start false only
            // when true, so a value equal to its initial default is dropped. Setting only
            // DisplayFill to false gives <v:path fillok="f"/>, while an input fillok="t" comes
            // back out as no attribute at all.
            if (!this.displayFill)
            {
                att = att + " fillok=\"f\"";
            }

            if (!this.displayStroke)
            {
                att = att + " strokeok=\"f\"";
            }

            if (!this.displayShadow)
            {
                att = att + " shadowok=\"f\"";
            }

            if (this.displayArrowhead == true)
            {
                att = att + " arrowok=\"t\"";
            }

            if (this.enableGradient == true)
            {
                att = att + " gradientshapeok=\"t\"";
            }

            if (this.displayTextPath == true)
            {
                att = att + " textpathok=\"t\"";
            }

            if (this.insetStrokeFromPath == true)
            {
                att = att + " insetpenok=\"t\"";
            }

            // The o: prefix on these attributes is written without a namespace declaration,
            // relying on the surrounding markup to declare it.
            if (this.connectionPointType != ConnectType.None)
            {
                att = att + " o:connecttype=\"" + VmlEnumUtil.ParseConnectType(this.connectionPointType) + "\"";
            }

            if (this.connectionPoint != null)
            {
                att = att + " o:connectlocs=\"" + Util.EncodeEscapeCharacters(this.connectionPoint) + "\"";
            }

            if (this.connectionPointConnectAngles != null)
            {
                att = att + " o:connectangles=\"" + Util.EncodeEscapeCharacters(this.connectionPointConnectAngles) + "\"";
            }

            if (!this.displayExtrusion)
            {
                att = att + " o:extrusionok=\"f\"";
            }

            return "<v:path" + att + "/>";
        }

        /// <summary>
        /// Gets or sets whether to display arrowheads.
        /// </summary>
        public bool DisplayArrowhead
        {
            get { return displayArrowhead; }
            set { displayArrowhead = value; }
        }

        /// <summary>
        /// Gets or sets connection point connect angles.
        /// </summary>
        public string ConnectionPointConnectAngles
        {
            get { return connectionPointConnectAngles; }
            set { connectionPointConnectAngles = value; }
        }

        /// <summary>
        /// Gets or sets connection point.
        /// </summary>
        /// <remarks>This attribute specifies the locations in the path at which connectors are anchored.</remarks>
        public string ConnectionPoint
        {
            get { return connectionPoint; }
            set { connectionPoint = value; }
        }

        /// <summary>
        /// Gets or sets connection point type.
        /// </summary>
        public ConnectType ConnectionPointType
        {
            get { return connectionPointType; }
            set { connectionPointType = value; }
        }

        /// <summary>
        /// Gets or sets whether to display extrusion.
        /// </summary>
        public bool DisplayExtrusion
        {
            // A false value is written as o:extrusionok="f", the only switch kept in the Office
            // namespace.
            get { return displayExtrusion; }
            set { displayExtrusion = value; }
        }

        /// <summary>
        /// Gets or sets whether to display fill.
        /// </summary>
        public bool DisplayFill
        {
            get { return displayFill; }
            set { displayFill = value; }
        }

        /// <summary>
        /// Gets or sets whether to enable gradient.
        /// </summary>
        public bool EnableGradient
        {
            get { return enableGradient; }
            set { enableGradient = value; }
        }


        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public string ID
        {
            // Read and written as an unqualified id attribute, not in the Office namespace.
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets inset stroke from path.
        /// </summary>
        public bool InsetStrokeFromPath
        {
            get { return insetStrokeFromPath; }
            set { insetStrokeFromPath = value; }
        }

        /// <summary>
        /// Gets or sets limo stretch point.
        /// </summary>
        public string LimoStretchPoint
        {
            get { return limoStretchPoint; }
            set { limoStretchPoint = value; }
        }

        /// <summary>
        /// Gets or sets whether to display shadow.
        /// </summary>
        public bool DisplayShadow
        {
            get { return displayShadow; }
            set { displayShadow = value; }
        }

        /// <summary>
        /// Gets or sets whether to display stroke.
        /// </summary>
        public bool DisplayStroke
        {
            get { return displayStroke; }
            set { displayStroke = value; }
        }

        /// <summary>
        /// Gets or sets the text box bounding box.
        /// </summary>
        public string TextBoxBoundingBox
        {
            // Kept as raw textboxrect text with no parsing; a null value omits the attribute.
            get { return textBoxBoundingBox; }
            set { textBoxBoundingBox = value; }
        }

        /// <summary>
        /// Gets or sets whether to display text path.
        /// </summary>
        public bool DisplayTextPath
        {
            get { return displayTextPath; }
            set { displayTextPath = value; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <remarks>This attribute specifies the path.</remarks>
        public string Value
        {
            // Read from and written to the attribute named v as raw text; a null value omits it.
            get { return val; }
            set { val = value; }
        }
    }
}
