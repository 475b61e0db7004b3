/*
 * Reads a DrawingML grpSp element into an object tree and writes it back as XML text. Parse walks
 * the reader forward and hands each recognized child element to the constructor of the matching
 * type, which consumes that child; nested groups recurse through the same parser. Connectors,
 * frames, groups, pictures, shapes and text shapes all go into one ordered list, so ToString and
 * Clone replay them in the order they were read. The identity and locking properties read and
 * write the non-visual properties object directly rather than keeping their own copies.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class GroupShape : IGroupElement
    {
        /// <summary>
        /// Stays null unless an extLst child is read or the property is set; Clone and ToString
        /// skip it when null.
        /// </summary>
        private ExtensionList extensionList;

        /// <summary>
        /// Created up front so ID, Name, Locking and the rest work on a group built with the public
        /// constructor; Parse replaces it when nvGrpSpPr is read.
        /// </summary>
        private GroupShapeNonVisualProperties nonVisualProperties = new GroupShapeNonVisualProperties();
        private GroupShapeProperties shapeProperties = new GroupShapeProperties();
		/// <summary>
		/// Holds the drawable children in document order behind IGroupElement; Elements returns
		/// this same list, so edits made through it show up in ToString and Clone.
		/// </summary>
		private IList<IGroupElement> elements = new List<IGroupElement>();

		public GroupShape()
		{
		}

        internal GroupShape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "grpSp";
            // The reader must start on the grpSp start tag. Its depth keeps a nested grpSp from
            // ending this loop: with the outer tag at depth 2, a child group's end tag is at depth
            // 3, so only the end tag back at depth 2 matches the test below, and the reader is
            // left on it.
            int lastDepth = reader.XmlReader.Depth;

            while (true)
            {
                // Only nodes inside the group are dispatched; names are matched at any depth below
                // it, and elements not listed here are passed over by the Read at the bottom.
                if (reader.XmlReader.Depth > lastDepth)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        nonVisualProperties = new GroupShapeNonVisualProperties(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        shapeProperties = new GroupShapeProperties(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        ConnectionShape connectionShape = new ConnectionShape(reader);
                        elements.Add(connectionShape);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        GraphicFrame graphicFrame = new GraphicFrame(reader);
		            	elements.Add(graphicFrame);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        // The child instance tracks its own depth and returns on its own end tag,
                        // so this loop continues with the next sibling.
                        GroupShape groupShape = new GroupShape(reader);
		            	elements.Add(groupShape);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        Picture picture = new Picture(reader);
		            	elements.Add(picture);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        Shape shape = new Shape(reader);
		            	elements.Add(shape);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        TextShape textShape = new TextShape(reader);
		            	elements.Add(textShape);
                    }
                    else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" &&reader.XmlReader.IsStartElement())
                    {
				        extensionList = new ExtensionList(reader);
                    }
                }

                // An empty <a:grpSp/> meets this test on the first pass, leaving the default
                // properties and no elements.
                if (reader.XmlReader.Depth == lastDepth && reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies each part through its own Clone, and each list element through
        /// IGroupElement.Clone, into a new list; a null extension list stays null.
        /// </summary>
        public GroupShape Clone()
        {
            GroupShape groupShape = new GroupShape();

            groupShape.nonVisualProperties = nonVisualProperties.Clone();
            groupShape.shapeProperties = shapeProperties.Clone();

            foreach (IGroupElement element in elements)
            {
                groupShape.elements.Add(element.Clone());
            }

            if (extensionList != null)
            {
                groupShape.extensionList = extensionList.Clone();
            }

            return groupShape;
        }

        /// <summary>
        /// Lets a group stored in another group's list be copied by the typed Clone above.
        /// </summary>
        IGroupElement IGroupElement.Clone() 
        { 
            return Clone(); 
        }

        /// <summary>
        /// Child order is fixed: non-visual properties, shape properties, list elements as stored,
        /// then extLst if present. For one shape and no extension list, the result is
        /// &lt;a:grpSp&gt;, the two property blocks, that shape's XML, then &lt;/a:grpSp&gt;.
        /// </summary>
        public override string ToString()
        {
            string value = "<a:grpSp>";

            string nonVisualPropertiesValue = nonVisualProperties.ToString();
            value += nonVisualPropertiesValue;

            string shapePropertiesValue = shapeProperties.ToString();
            value += shapePropertiesValue;

            for (int i = 0; i < elements.Count; i++)
            {
                value += elements[i].ToString();
            }

            if (extensionList != null)
            {
                value += extensionList.ToXml("a:extLst");
            }

            value += "</a:grpSp>";
            return value;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }
        public GroupShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }
		
        public IList<IGroupElement> Elements
        {
            get { return elements; }
        }
 
        /// <summary>
        /// Stored in the cNvGrpSpPr part, which is reached through the property named
        /// NonVisualDrawingProperties; it is null until a grpSpLocks element is read or a value is
        /// set.
        /// </summary>
        public GroupShapeLocking Locking
        {
            get { return nonVisualProperties.NonVisualDrawingProperties.Locking; }
            set { nonVisualProperties.NonVisualDrawingProperties.Locking = value; }
        }

        /// <summary>
        /// These four read and write the cNvPr part, which is reached through the property named
        /// NonVisualProperties.
        /// </summary>
        public string ID
        {
            get { return nonVisualProperties.NonVisualProperties.ID; }
            set { nonVisualProperties.NonVisualProperties.ID = value; }
        }

        public string Name
        {
            get { return nonVisualProperties.NonVisualProperties.Name; }
            set { nonVisualProperties.NonVisualProperties.Name = value; }
        }

        public string Description
        {
            get { return nonVisualProperties.NonVisualProperties.Description; }
            set { nonVisualProperties.NonVisualProperties.Description = value; }
        }

        public bool IsHidden
        {
            get { return nonVisualProperties.NonVisualProperties.IsHidden; }
            set { nonVisualProperties.NonVisualProperties.IsHidden = value; }
        }
    }
}
