using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents element that holds attributes that describe individual shapes contained
    /// within a diagram.
    /// </summary>
    public class Shape : IElement, ILayoutNodeElement
    {
        /// <summary>
        /// Each ShapeAdjust is written inside the adjLst element in list order. Clone copies every
        /// entry, so the copy never shares adjustment objects with the source.
        /// </summary>
        private IList<ShapeAdjust> shapeAdjusts = new List<ShapeAdjust>();
        private bool useImagePlaceholder = false;
        private bool hideGeometry = false;
        private bool preventTextEditing = false;
        /// <summary>
        /// double.MinValue marks the rotation as unset. ToString writes rot only when the value is
        /// above it, so a rotation of exactly double.MinValue is never written.
        /// </summary>
        private double rotation = double.MinValue;
        private string type = null;
        /// <summary>
        /// int.MinValue marks the offset as unset. Zero and negative offsets are still written,
        /// because ToString only tests for values above int.MinValue.
        /// </summary>
        private int zOrderOffset = int.MinValue;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Shape()
        {
            
        }

        internal Shape(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string qName = "shape";
            // The type attribute is stored as read. When it is absent it stays null and is left
            // out on output.
            type = reader.XmlReader.GetAttribute("type");

            string attributeValue = reader.XmlReader.GetAttribute("blipPhldr");
            // Empty attribute values are skipped, so the field keeps its default of false instead
            // of being parsed.
            if(attributeValue != null && attributeValue.Length > 0) UseImagePlaceholder = DiagramsEnumUtil.ParseBoolean(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("hideGeom");
            if(attributeValue != null && attributeValue.Length > 0) HideGeometry = DiagramsEnumUtil.ParseBoolean(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("lkTxEntry");
            if(attributeValue != null && attributeValue.Length > 0) PreventTextEditing = DiagramsEnumUtil.ParseBoolean(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("rot");
            // Invariant culture makes a value like "90.5" parse the same on every machine,
            // whatever the decimal separator of the current culture.
            if (attributeValue != null && attributeValue.Length > 0) Rotation = double.Parse(attributeValue, CultureInfo.InvariantCulture);

            attributeValue = reader.XmlReader.GetAttribute("zOrderOff");
            // This uses the current culture, unlike rot. Malformed text throws FormatException and
            // stops parsing the whole shape.
            if(attributeValue != null && attributeValue.Length > 0) ZOrderOffset = int.Parse(attributeValue);

            // The reader starts on the shape start tag. The loop advances until the matching shape
            // end tag, or stops at once if the element is self-closing, so the caller resumes
            // after this element.
            while(true)
            {
                // Only adj children inside adjLst are collected. Other children of shape are
                // passed over by the outer Read.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "adjLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    while (true)
                    {
                        // ShapeAdjust leaves the reader on its own adj node. The catLst/adjLst end
                        // test below then runs against that node before the next Read.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "adj" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            ShapeAdjust adjust = new ShapeAdjust(reader);
                            shapeAdjusts.Add(adjust);
                        }

                        // This test also ends on an empty adjLst. Without it the inner loop would
                        // read past a self-closing list and consume sibling content.
                        if (reader.XmlReader.LocalName == "adjLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Both the namespace and the end-or-empty state must match. A nested element from
                // another namespace that is also named shape does not end parsing early.
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public Shape Clone()
        {
            Shape shape = new Shape();

            foreach(ShapeAdjust adjust in this.shapeAdjusts)
            {
                shape.shapeAdjusts.Add(adjust.Clone());
            }

            shape.useImagePlaceholder = this.useImagePlaceholder;
            shape.hideGeometry = this.hideGeometry;
            shape.preventTextEditing = this.preventTextEditing;
            shape.rotation = this.rotation;
            shape.type = this.type;
            shape.zOrderOffset = this.zOrderOffset;

            return shape;
        }

        /// <summary>
        /// Explicit interface implementations let Shape be copied through either interface while
        /// the public Clone keeps its concrete return type.
        /// </summary>
        IElement IElement.Clone()
        {
            return this.Clone();
        }

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string attributes = "";

            // Attributes go out in a fixed order: rot, type, zOrderOff, then the three flags.
            // Flags are written only when true, as "1", so false and absent read back the same.
            if(rotation > double.MinValue) attributes += " rot=\"" + rotation.ToString(CultureInfo.InvariantCulture) + "\"";
            // The type value is escaped because it is placed between double quotes in raw XML
            // text.
            if(type != null) attributes += " type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            if(zOrderOffset > int.MinValue) attributes += " zOrderOff=\"" + zOrderOffset.ToString() + "\"";

            if (hideGeometry)
            {
                attributes += " hideGeom=\"1\"";
            }

            if (preventTextEditing)
            {
                attributes += " lkTxEntry=\"1\"";
            }

            if (useImagePlaceholder)
            {
                attributes += " blipPhldr=\"1\"";
            }

            string xml = "<dgm:shape" + attributes + ">";

            // adjLst is written even when there are no adjustments, so the output always has an
            // adjLst child, possibly empty.
            xml += "<dgm:adjLst>";  

            for (int i = 0; i < shapeAdjusts.Count; i++)
            {
                xml += shapeAdjusts[i].ToString();
            }

            xml += "</dgm:adjLst>";
            xml += "</dgm:shape>";

            return xml;
        }

        /// <summary>
        /// Gets a list of shape adjusts. Cannot be null.
        /// </summary>
        public IList<ShapeAdjust> ShapeAdjusts
        {
            get{return shapeAdjusts;}
        }

        /// <summary>
        /// Gets or sets a boolean value that determines if an image placeholder will be
        /// displayed if there is no image contained in the specified shape.
        /// </summary>
        public bool UseImagePlaceholder
        {
            get{return useImagePlaceholder;}
            set{useImagePlaceholder = value;}
        }

        /// <summary>
        /// Gets or sets a boolean value that determines if the geometry for the current
        /// shape are hidden or shown within the diagram.
        /// </summary>
        public bool HideGeometry
        {
            get{return hideGeometry;}
            set{hideGeometry = value;}
        }

        /// <summary>
        /// Gets or sets a boolean value that determines if the text for the current
        /// shape can be edited.
        /// </summary>
        public bool PreventTextEditing
        {
            get{return preventTextEditing;}
            set{preventTextEditing = value;}
        }

        /// <summary>
        /// Gets or sets the amount of rotation to be applied to the current shape within the
        /// specified diagram.
        /// </summary>
        public double Rotation
        {
            get{return rotation;}
            set{rotation = value;}
        }

        /// <summary>
        /// Gets or sets the type of shape to be used in place of the current shape
        /// when rendering the parent diagram.
        /// </summary>
        public string Type
        {
            get{return type;}
            set{type = value;}
        }

        /// <summary>
        /// Gets or sets the positional offset of the current shape within the diagram.
        /// </summary>
        public int ZOrderOffset
        {
            get{return zOrderOffset;}
            set{zOrderOffset = value;}
        }
    }
}
