/*
 * Models a connector shape in a chart drawing: it reads a cdr:cxnSp element and its children from
 * an OpenXmlNamespaceReader into an object tree, deep-copies that tree, and writes it back as XML
 * text. ConnectionShape owns a ConnectionShapeNonVisual, which owns a
 * NonVisualConnectionShapeProperties (locks, start and end connection) and a
 * NonVisualDrawingProperties (id, name, description, hidden). ConnectionShape's public properties
 * reach through these two levels. Each reader constructor walks nodes until its own end tag,
 * handing each recognised child start element to that child's reader constructor. ToString on each
 * level concatenates its children's output, leaving out children that are null or whose text tests
 * empty.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
    /// Implements both IGroupElement and IAnchorElement so it can be handled through either
    /// interface; both interface Clone methods return the deep copy from Clone().
    /// </summary>
    public class ConnectionShape : IGroupElement, IAnchorElement
    {
        /// <summary>
        /// Starts as an empty instance, so Clone and ToString use it without a null check; Read
        /// replaces it only when an spPr child appears.
        /// </summary>
        private ShapeProperties shapeProperties = new ShapeProperties();
        /// <summary>
        /// Null unless a style child is read or Style is set; a null style is left out of both
        /// Clone and ToString.
        /// </summary>
        private ShapeStyle style;
        /// <summary>
        /// Stays false when fPublished is absent or empty; ToString writes the attribute only when
        /// true, so an explicit false read from the file is not written back.
        /// </summary>
        private bool publish;
        private string macro;
        /// <summary>
        /// Like shapeProperties, non-null from construction on; ID, Name, Locking and the similar
        /// properties below all read and write through it.
        /// </summary>
        private ConnectionShapeNonVisual nonVisual = new ConnectionShapeNonVisual();

        public ConnectionShape()
        {

        }

        /// <summary>
        /// Expects the reader on the cxnSp start element, since Read takes the macro and fPublished
        /// attributes from the current node before moving.
        /// </summary>
        internal ConnectionShape(OpenXmlNamespaceReader reader)
        {
            Read(reader);
        }

        private void Read(OpenXmlNamespaceReader reader)
        {
            string end = "cxnSp";

            // GetAttribute returns null when the attribute is missing, and ToString relies on that
            // to omit macro; an empty value is kept and written back as macro="".
            macro = reader.XmlReader.GetAttribute("macro");

            string boolString = reader.XmlReader.GetAttribute("fPublished");
            if (boolString != null && boolString.Length > 0)
            {
                publish = Utils.ParseBoolean(boolString);
            }

            // Each pass tests the current node, then checks for the end, then advances one node.
            // The first pass looks at the cxnSp start tag itself, so a self-closing cxnSp breaks
            // at once and keeps the default children.
            while (true)
            {
                // IsStartElement moves the reader to content first, so whitespace and comments are
                // passed over before the name and namespace are compared.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    // The child constructor gets the reader on spPr and reads from there; the end
                    // check and Read below continue from wherever it leaves the reader.
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    nonVisual = new ConnectionShapeNonVisual(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawingExt" && reader.XmlReader.IsStartElement())
                {
                    // Extension lists are not modelled; ReadInnerXml moves past the element, so
                    // its content is discarded and never appears in ToString output.
                    reader.XmlReader.ReadInnerXml();
                }

                // Either case ends the element: a real end tag after children, or the start
                // element itself when it is self-closing.
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// nonVisual and shapeProperties are cloned unconditionally because they are never null,
        /// and style only when present; macro is a string and publish a bool, so plain assignment
        /// shares nothing mutable.
        /// </summary>
        public ConnectionShape Clone()
        {
            ConnectionShape copy = new ConnectionShape();

            copy.nonVisual = nonVisual.Clone();
            copy.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                copy.style = style.Clone();
            }

            copy.publish = publish;
            copy.macro = macro;

            return copy;
        }

        /// <summary>
        /// Explicit implementations give callers holding the interface the same deep copy, returned
        /// as the interface type.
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
        /// Children are written in the order nvCxnSpPr, spPr, style. With macro "m1" and publish
        /// true the opening tag is &lt;cdr:cxnSp macro="m1" fPublished="true"&gt;; with macro null
        /// and publish false it is just &lt;cdr:cxnSp&gt;.
        /// </summary>
        public override string ToString()
        {
            string publishString = "";
            if (macro != null)
            {
                publishString = publishString + " macro=\"" + Utils.EncodeXml(macro) + "\"";
            }
            if (publish)
            {
                publishString = publishString + " fPublished=\"true\"";
            }

            string value = "<cdr:cxnSp" + publishString + ">";

            string nonVisualString = nonVisual.ToString();
            // The non-visual block is dropped when its text is only the bare open and close tags,
            // that is, when neither of its children added anything.
            if (!ConnectionShapeNonVisual.IsEmpty(nonVisualString))
            {
                value = value + nonVisualString;
            }

            string shapePropertiesString = shapeProperties.ToString();
            if (!ShapeProperties.IsEmpty(shapePropertiesString))
            {
                value = value + shapePropertiesString;
            }

            if (style != null)
            {
                value = value + style.ToString();
            }

            value = value + "</cdr:cxnSp>";

            return value;
        }

        /// <summary>
        /// Has no setter; the field is replaced only by Read.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Setting null removes the style element from the next ToString and from later clones.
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
        /// Locking, Start and End read and write the NonVisualConnectionShapeProperties two levels
        /// down, so values set here land in the cNvCxnSpPr part of the output.
        /// </summary>
        public Independentsoft.Office.Drawing.ConnectionShapeLocking Locking
        {
            get { return nonVisual.ShapeProperties.Locking; }
            set { nonVisual.ShapeProperties.Locking = value; }
        }

        public Independentsoft.Office.Drawing.ConnectionStart Start
        {
            get { return nonVisual.ShapeProperties.Start; }
            set { nonVisual.ShapeProperties.Start = value; }
        }

        public Independentsoft.Office.Drawing.ConnectionEnd End
        {
            get { return nonVisual.ShapeProperties.End; }
            set { nonVisual.ShapeProperties.End = value; }
        }

        /// <summary>
        /// ID, Name, Description and IsHidden delegate to the NonVisualDrawingProperties inside
        /// nonVisual, which is written as cNvPr.
        /// </summary>
        public string ID
        {
            get { return nonVisual.Properties.ID; }
            set { nonVisual.Properties.ID = value; }
        }
        
        public string Name
        {
            get { return nonVisual.Properties.Name; }
            set { nonVisual.Properties.Name = value; }
        }

        public string Description
        {
            get { return nonVisual.Properties.Description; }
            set { nonVisual.Properties.Description = value; }
        }

        public bool IsHidden
        {
            get { return nonVisual.Properties.IsHidden; }
            set { nonVisual.Properties.IsHidden = value; }
        }
    }

    /// <summary>
    /// Holds the connector's lock settings and its start and end connections from cNvCxnSpPr; each
    /// of the three stays null until its child element is read or set.
    /// </summary>
    internal class NonVisualConnectionShapeProperties
    {
        private Independentsoft.Office.Drawing.ConnectionShapeLocking locking;
        private Independentsoft.Office.Drawing.ConnectionEnd end;
        private Independentsoft.Office.Drawing.ConnectionStart start;

        internal NonVisualConnectionShapeProperties()
        {

        }

        internal NonVisualConnectionShapeProperties(OpenXmlNamespaceReader reader)
        {
            Read(reader);
        }

        private void Read(OpenXmlNamespaceReader reader)
        {
            // The loop stops on cNvCxnSpPr in the chartDrawing namespace, while the children are
            // matched in the main DrawingML namespace, so the two namespaces are not
            // interchangeable.
            string endName = "cNvCxnSpPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "cxnSpLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    locking = new Independentsoft.Office.Drawing.ConnectionShapeLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "stCxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    start = new Independentsoft.Office.Drawing.ConnectionStart(reader);
                }
                else if (reader.XmlReader.LocalName == "endCxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    end = new Independentsoft.Office.Drawing.ConnectionEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawingExt" && reader.XmlReader.IsStartElement())
                {
                    reader.XmlReader.ReadInnerXml();
                }

                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies only the fields that are set; missing ones stay null in the copy.
        /// </summary>
        internal NonVisualConnectionShapeProperties Clone()
        {
            NonVisualConnectionShapeProperties copy = new NonVisualConnectionShapeProperties();

            if (locking != null)
            {
                copy.locking = locking.Clone();
            }
            if (start != null)
            {
                copy.start = start.Clone();
            }
            if (end != null)
            {
                copy.end = end.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes locks, start and end in that order, each only if non-null; with none set, the
        /// result is the open tag followed directly by the close tag.
        /// </summary>
        public override string ToString()
        {
            string value = "<cdr:cNvCxnSpPr>";

            if (locking != null)
            {
                value = value + locking.ToString();
            }

            if (start != null)
            {
                value = value + start.ToString();
            }
            if (end != null)
            {
                value = value + end.ToString();
            }
            
            value = value + "</cdr:cNvCxnSpPr>";

            return value;
        }

        /// <summary>
        /// Compares the text exactly against the self-closing form, with no trimming or
        /// normalisation.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<cdr:cNvCxnSpPr />")
            {
                return true;
            }
            return false;
        }

        internal Independentsoft.Office.Drawing.ConnectionShapeLocking Locking
        {
            get
            {
                return locking;
            }
            set
            {
                locking = value;
            }
        }

        internal Independentsoft.Office.Drawing.ConnectionStart Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        internal Independentsoft.Office.Drawing.ConnectionEnd End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
    }

    /// <summary>
    /// Pairs the cNvPr drawing properties with the cNvCxnSpPr connection properties under
    /// nvCxnSpPr; both fields start as empty instances and Read only replaces them with new ones,
    /// so neither is null.
    /// </summary>
    internal class ConnectionShapeNonVisual
    {
        private NonVisualConnectionShapeProperties shapeProperties = new NonVisualConnectionShapeProperties();
        private NonVisualDrawingProperties properties = new NonVisualDrawingProperties();

        public ConnectionShapeNonVisual()
        {

        }

        internal ConnectionShapeNonVisual(OpenXmlNamespaceReader reader)
        {
            Read(reader);
        }

        private void Read(OpenXmlNamespaceReader reader)
        {
            // Unrecognised children are not skipped as a whole; the loop steps through their nodes
            // one Read at a time until this end tag.
            string end = "nvCxnSpPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new NonVisualConnectionShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    properties = new NonVisualDrawingProperties(reader);
                }

                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Both children are cloned unconditionally because neither field can be null.
        /// </summary>
        internal ConnectionShapeNonVisual Clone()
        {
            return new ConnectionShapeNonVisual { shapeProperties = shapeProperties.Clone(), properties = properties.Clone() };
        }

        /// <summary>
        /// cNvPr is written before cNvCxnSpPr, each left out when its own IsEmpty test matches.
        /// </summary>
        public override string ToString()
        {
            string value = "<cdr:nvCxnSpPr>";

            string propertiesString = properties.ToString();
            if (!NonVisualDrawingProperties.IsEmpty(propertiesString))
            {
                value = value + propertiesString;
            }

            string shapePropertiesString = shapeProperties.ToString();
            if (!NonVisualConnectionShapeProperties.IsEmpty(shapePropertiesString))
            {
                value = value + shapePropertiesString;
            }

            value = value + "</cdr:nvCxnSpPr>";

            return value;
        }

        /// <summary>
        /// Matches exactly what ToString produces when both children were omitted, which lets
        /// ConnectionShape drop the whole block.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<cdr:nvCxnSpPr></cdr:nvCxnSpPr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Read-only; ConnectionShape's Locking, Start and End properties change the object
        /// returned here rather than replacing it.
        /// </summary>
        internal NonVisualConnectionShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        internal NonVisualDrawingProperties Properties
        {
            get
            {
                return properties;
            }
        }
    }
}
