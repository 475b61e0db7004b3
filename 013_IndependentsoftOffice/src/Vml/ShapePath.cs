/*
 * Represents a v:path element as a flat set of attribute values. The reader constructor copies
 * attributes into fields, the properties read and write them, Clone copies every field, and
 * ToString writes them back as a self-closing v:path. Text attributes are kept as raw strings,
 * with null meaning absent, while the t/f flags and the connect type are converted through
 * EnumConverter. Boolean fields start at the value the writer treats as the default, and ToString
 * writes a flag only when it differs, so parsing and then writing drops attributes that restate a
 * default. Child content of the element is read past and discarded.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class ShapePath : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// Flags that default to false are written as t only when true; the ones initialised to
        /// true below are written as f only when false.
        /// </summary>
        private bool displayArrowhead;
        private String connectionPointConnectAngles;
        private String connectionPoint;
        /// <summary>
        /// None stands for an absent connecttype and is never written.
        /// </summary>
        private ConnectType connectionPointType = ConnectType.None;
        private bool displayExtrusion = true;
        private bool displayFill = true;
        private bool enableGradient;
        private String id;
        private bool insetStrokeFromPath;
        private String limoStretchPoint;
        private bool displayShadow = true;
        private bool displayStroke = true;
        private String textBoxBoundingBox;
        private bool displayTextPath;
        private String shapePath;

        public ShapePath()
        {
        }

        /// <summary>
        /// Expects the reader on the v:path start element and leaves it on the matching end tag, or
        /// on the element itself when it is empty.
        /// </summary>
        internal ShapePath(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Only connectangles, connectlocs, connecttype and extrusionok are read in the office
            // namespace, and ToString writes those with the o prefix. The rest are read unqualified
            // and written unprefixed.
            String attributeValue = reader.GetAttribute("connectangles", "urn:schemas-microsoft-com:office:office");

            // String attributes are checked only for null, so an empty value such as limo="" is
            // kept and written back as an empty attribute.
            if (attributeValue != null)
            {
                connectionPointConnectAngles = attributeValue;
            }

            attributeValue = reader.GetAttribute("connectlocs", "urn:schemas-microsoft-com:office:office");

            if (attributeValue != null)
            {
                connectionPoint = attributeValue;
            }

            attributeValue = reader.GetAttribute("id");

            if (attributeValue != null)
            {
                id = attributeValue;
            }

            attributeValue = reader.GetAttribute("limo");

            if (attributeValue != null)
            {
                limoStretchPoint = attributeValue;
            }

            attributeValue = reader.GetAttribute("textboxrect");

            if (attributeValue != null)
            {
                textBoxBoundingBox = attributeValue;
            }

            attributeValue = reader.GetAttribute("v");

            if (attributeValue != null)
            {
                shapePath = attributeValue;
            }

            attributeValue = reader.GetAttribute("arrowok");

            // Flags and the connect type also need a non-empty value, so an empty attribute keeps
            // the field's initial value instead of reaching the parser.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayArrowhead = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("connecttype", "urn:schemas-microsoft-com:office:office");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                connectionPointType = EnumConverter.ParseConnectType(attributeValue);
            }

            attributeValue = reader.GetAttribute("extrusionok", "urn:schemas-microsoft-com:office:office");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayExtrusion = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("fillok");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayFill = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("gradientshapeok");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                enableGradient = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("insetpenok");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                insetStrokeFromPath = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("shadowok");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayShadow = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("strokeok");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayStroke = EnumConverter.ParseBoolean(attributeValue);
            }

            attributeValue = reader.GetAttribute("textpathok");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayTextPath = EnumConverter.ParseBoolean(attributeValue);
            }

            // Skips child nodes until the reader reaches a vml path node that is an end tag or an
            // empty element. Nothing inside the element is stored, and ToString writes no
            // children.
            while ((!(reader.LocalName == "path" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")) || (reader.NodeType != XmlNodeType.EndElement && !reader.IsEmptyElement))
            {
                reader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // Always a new empty list, since no child content is kept.
            return new List<IContentElement>();
        }

        public ShapePath Clone()
        {
            // All fifteen fields are assigned here. The string fields hold immutable values, so
            // copying references gives an independent copy. Any field added to the class must also
            // be added here, or clones will silently lose it.
            return new ShapePath()
            {
                shapePath = shapePath,
                connectionPointConnectAngles = connectionPointConnectAngles,
                connectionPointType = connectionPointType,
                displayArrowhead = displayArrowhead,
                displayExtrusion = displayExtrusion,
                displayFill = displayFill,
                displayShadow = displayShadow,
                displayStroke = displayStroke,
                displayTextPath = displayTextPath,
                enableGradient = enableGradient,
                id = id,
                limoStretchPoint = limoStretchPoint,
                insetStrokeFromPath = insetStrokeFromPath,
                connectionPoint = connectionPoint,
                textBoxBoundingBox = textBoxBoundingBox
            };
        }

        /// <summary>
        /// The explicit interface versions all return the same copy as the public Clone, typed for
        /// each interface.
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

        public override String ToString()
        {
            // Each attribute is appended with a leading space, and the result is then wrapped in
            // <v:path .../>. An instance with all defaults gives just <v:path/>.
            String retVal = "";

            if (id != null)
            {
                // String values go through Utils.EncodeXmlValue before being quoted; flag values
                // are fixed literals, and the connect type comes from EnumConverter.
                retVal = retVal + " id=\"" + Utils.EncodeXmlValue(id) + "\"";
            }

            if (shapePath != null)
            {
                retVal = retVal + " v=\"" + Utils.EncodeXmlValue(shapePath) + "\"";
            }

            if (limoStretchPoint != null)
            {
                retVal = retVal + " limo=\"" + Utils.EncodeXmlValue(limoStretchPoint) + "\"";
            }

            if (textBoxBoundingBox != null)
            {
                retVal = retVal + " textboxrect=\"" + Utils.EncodeXmlValue(textBoxBoundingBox) + "\"";
            }

            // For example, a source fillok="t" leaves displayFill true, so nothing is written,
            // while fillok="f" sets it false and is written back as fillok="f".
            if (!displayFill)
            {
                retVal += " fillok=\"f\"";
            }

            if (!displayStroke)
            {
                retVal = retVal + " strokeok=\"f\"";
            }

            if (!displayShadow)
            {
                retVal = retVal + " shadowok=\"f\"";
            }

            // arrowok, gradientshapeok, textpathok and insetpenok default to false, so only a true
            // value is written, as t.
            if (displayArrowhead)
            {
                retVal = retVal + " arrowok=\"t\"";
            }

            if (enableGradient)
            {
                retVal = retVal + " gradientshapeok=\"t\"";
            }

            if (displayTextPath)
            {
                retVal = retVal + " textpathok=\"t\"";
            }

            if (insetStrokeFromPath)
            {
                retVal = retVal + " insetpenok=\"t\"";
            }

            // The connect attributes and extrusionok carry the o prefix, matching the office
            // namespace they are read from; the prefix is not declared here.
            if (connectionPointType != ConnectType.None)
            {
                retVal = retVal + " o:connecttype=\"" + EnumConverter.ToString(connectionPointType) + "\"";
            }

            if (connectionPoint != null)
            {
                retVal = retVal + " o:connectlocs=\"" + Utils.EncodeXmlValue(connectionPoint) + "\"";
            }

            if (connectionPointConnectAngles != null)
            {
                retVal = retVal + " o:connectangles=\"" + Utils.EncodeXmlValue(connectionPointConnectAngles) + "\"";
            }

            if(!displayExtrusion)
            {
                retVal = retVal + " o:extrusionok=\"f\"";
            }

            // The output attribute order is fixed by this method and need not match the order in
            // the source element.
            return "<v:path" + retVal + "/>";
        }

        public bool DisplayArrowhead
        {
            get { return displayArrowhead; }
            set { displayArrowhead = value; }
        }

        public String ConnectionPointConnectAngles
        {
            get { return connectionPointConnectAngles; }
            set { connectionPointConnectAngles = value; }
        }

        public String ConnectionPoint
        {
            get { return connectionPoint; }
            set { connectionPoint = value; }
        }

        public ConnectType ConnectionPointType
        {
            get { return connectionPointType; }
            set { connectionPointType = value; }
        }

        /// <summary>
        /// Defaults to true; false is written as o:extrusionok="f".
        /// </summary>
        public bool DisplayExtrusion
        {
            get { return displayExtrusion; }
            set { displayExtrusion = value; }
        }

        public bool DisplayFill
        {
            get { return displayFill; }
            set { displayFill = value; }
        }

        public bool EnableGradient
        {
            get { return enableGradient; }
            set { enableGradient = value; }
        }

        /// <summary>
        /// Read and written as an unprefixed id attribute.
        /// </summary>
        public String ID
        {
            get { return id; }
            set { id = value; }
        }

        public bool InsetStrokeFromPath
        {
            get { return insetStrokeFromPath; }
            set { insetStrokeFromPath = value; }
        }

        /// <summary>
        /// Raw limo attribute text; the point is not parsed.
        /// </summary>
        public String LimoStretchPoint
        {
            get { return limoStretchPoint; }
            set { limoStretchPoint = value; }
        }

        public bool DisplayShadow
        {
            get { return displayShadow; }
            set { displayShadow = value; }
        }

        public bool DisplayStroke
        {
            get { return displayStroke; }
            set { displayStroke = value; }
        }

        /// <summary>
        /// Raw textboxrect text, stored and written as given.
        /// </summary>
        public String TextBoxBoundingBox
        {
            get { return textBoxBoundingBox; }
            set { textBoxBoundingBox = value; }
        }

        public bool DisplayTextPath
        {
            get { return displayTextPath; }
            set { displayTextPath = value; }
        }

        /// <summary>
        /// Holds the v attribute, the path text itself, kept as an unparsed string.
        /// </summary>
        public String Value
        {
            get { return shapePath; }
            set { shapePath = value; }
        }

    }
}
