/*
 * Models a connector shape in a spreadsheet drawing, read from and written to an xdr:cxnSp
 * element. The reading constructor takes the macro and publish attributes first. It then walks the
 * child elements, building non-visual properties, shape properties and an optional style, until
 * the closing cxnSp tag. Field initializers create the non-visual and shape properties, and Clone
 * copies them unconditionally. The identity and connection properties delegate into those parts
 * without null checks. ToString writes the attributes, then each part, dropping any part whose
 * output equals its empty form.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Represents a shape that can connect multiple other shapes
	/// </summary>
	public class ConnectionShape:IGroupElement, IAnchorElement
	{
        /// <summary>
        /// Created eagerly so the ID, Name, Locking, Start and End properties always have a target;
        /// the reading constructor replaces it only when nvCxnSpPr is present.
        /// </summary>
        private NonVisualConnectionShapeProperties nonVisualProperties = new NonVisualConnectionShapeProperties();
        private ShapeProperties shapeProperties = new ShapeProperties();
        /// <summary>
        /// Has no default; while null, no style element is written.
        /// </summary>
        private ShapeStyle style; 
        private bool publish;
        private string macro;

		/// <summary>
		/// Creates a new connection shape instance
		/// </summary>
        public ConnectionShape()
		{
        }

        internal ConnectionShape(OoxmlReader reader)
        {
            // Attributes must be read while the reader still sits on the cxnSp start tag, before
            // the loop moves it; an absent macro leaves the field null.
            macro = reader.Reader.GetAttribute("macro");
            string publishAttribute = reader.Reader.GetAttribute("publish");

            // A missing or empty publish attribute leaves publish false.
            if (publishAttribute != null && publishAttribute.Length > 0)
            {
                publish = Conversion.ToBool(publishAttribute);
            }

            // Runs after the attribute reads, so a self-closing cxnSp still keeps its macro and
            // publish values.
            if (reader.Reader.IsEmptyElement)
            {
                return;
            }

            while (reader.Reader.Read())
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "nvCxnSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    nonVisualProperties = new NonVisualConnectionShapeProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "spPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "style" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // The extension list is consumed and dropped, so it does not appear in
                        // ToString output.
                        reader.Reader.ReadInnerXml();
                    }
                }

                // Stops at this shape's own closing tag, leaving the reader there for the caller.
                if (reader.Reader.NodeType == XmlNodeType.EndElement && reader.Reader.LocalName == "cxnSp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Creates a new copy of a connection shape
        /// </summary>
        /// <returns>A copy of a connection shape</returns>
        public ConnectionShape Clone()
        {
            ConnectionShape connectionShape = new ConnectionShape();
            // These two clones are unconditional and rely on both fields being non-null; style is
            // optional and checked.
            connectionShape.nonVisualProperties = nonVisualProperties.Clone();
            connectionShape.shapeProperties = shapeProperties.Clone();
           
            if (style != null)
            {
                connectionShape.style = style.Clone();
            }

            connectionShape.publish = publish;
            connectionShape.macro = macro;

            return connectionShape;
        }

        
        /// <summary>
        /// Both interface Clone methods return the same deep copy, so group and anchor containers
        /// can copy this shape without knowing its concrete type.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the connection shape as a string
        /// </summary>
        public override string ToString()
        {
            string stringValue = "";

            // The macro text is XML-encoded; an empty, non-null macro is still written as
            // macro="".
            if (macro != null)
            {
                stringValue += " macro=\"" + Conversion.ToXmlEncoded(macro) + "\"";
            }

            // False is represented by leaving the attribute out, and true is written as "1".
            if (publish)
            {
                stringValue += " publish=\"1\"";
            }
            
            string xml = "<xdr:cxnSp" + stringValue + ">";
           
            string nonVisualPropertiesString = nonVisualProperties.ToString();
            
            // For example, a shape with no ID, name or connection data produces the empty
            // nvCxnSpPr wrapper, so the element is omitted entirely.
            if (!NonVisualConnectionShapeProperties.IsEmpty(nonVisualPropertiesString))
            {
                xml += nonVisualPropertiesString;
            }

            string shapePropertiesString = shapeProperties.ToString();

            if (!ShapeProperties.IsEmpty(shapePropertiesString))
            {
                xml += shapePropertiesString;
            }

            if(style!=null)
            {
                xml += style.ToString();
            }
          
            xml += "</xdr:cxnSp>";

            return xml;
        }

        /// <summary>
        /// Represents the shape properties (position, size, color...)
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Represents the shape style (borders and fill color)
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Represents an optional VBA macro to run when this control is activated. This macro will be specified in the form of a fully-qualified address of a VBA function (i.e. "MyMacro.xls!MyFunction")
        /// </summary>
        public string Macro
        {
            get
            {
                return macro;
            }
            set
            {
                macro = value;
            }
        }

        /// <summary>
        /// Represents if this shape property should be published when the document was created or not.
        /// </summary>
        public bool Publish 
        {
            get
            {
                return publish;
            }
            set
            {
                publish = value;
            }
        }

        /// <summary>
        /// Reaches two levels down into the non-visual properties' connection locking; setting null
        /// removes that child from the output.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionShapeLocking Locking
        {
            get
            {
                return nonVisualProperties.ConnectionLocking.Locking;
            }
            set
            {
                nonVisualProperties.ConnectionLocking.Locking = value;
            }
        }

        /// <summary>
        /// Setting null removes the stCxn child from the output.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionStart Start
        {
            get
            {
                return nonVisualProperties.ConnectionLocking.Start;
            }
            set
            {
                nonVisualProperties.ConnectionLocking.Start = value;
            }
        }

        /// <summary>
        /// Setting null removes the endCxn child from the output.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionEnd End
        {
            get
            {
                return nonVisualProperties.ConnectionLocking.End;
            }
            set
            {
                nonVisualProperties.ConnectionLocking.End = value;
            }
        }

        /// <summary>
        /// ID, Name, Description and IsHidden all read and write the non-visual drawing properties,
        /// so they feed the cNvPr element.
        /// </summary>
        public string ID
        {
            get
            {
                return nonVisualProperties.DrawingProperties.ID;
            }
            set
            {
                nonVisualProperties.DrawingProperties.ID = value;
            }
        }

        public string Name
        {
            get
            {
                return nonVisualProperties.DrawingProperties.Name;
            }
            set
            {
                nonVisualProperties.DrawingProperties.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return nonVisualProperties.DrawingProperties.Description;
            }
            set
            {
                nonVisualProperties.DrawingProperties.Description = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return nonVisualProperties.DrawingProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.DrawingProperties.IsHidden = value;
            }
        }
	}
}
