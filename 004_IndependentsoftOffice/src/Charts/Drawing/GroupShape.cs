/*
 * Reads a chart-drawing group shape (cdr:grpSp) from XML, holds it, deep-copies it and writes it
 * back as XML. Parse walks the reader forward from the group's start tag. It hands nvGrpSpPr,
 * grpSpPr and each child shape element to the matching class's reader constructor, and stops at
 * the group's own end tag. Child elements are kept in a list in document order. ToString writes
 * the non-visual properties, then the shape properties, then the children. The ID, Name,
 * Description, IsHidden and Locking properties pass straight through to the nested non-visual
 * property objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	public class GroupShape : IGroupElement, IAnchorElement
	{
        /// <summary>
        /// Starts as a fresh instance, so ID, Name and Locking work on a group built with the
        /// public constructor. Parse replaces it only when an nvGrpSpPr element is present.
        /// </summary>
        private GroupShapeNonVisualProperties nonVisualProperties = new GroupShapeNonVisualProperties();
		private GroupShapeProperties shapeProperties = new GroupShapeProperties();
		/// <summary>
		/// Holds the children in the order they were read. ToString writes them back in this same
		/// order.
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
            string objectName = "grpSp";
            // Depth of the grpSp start tag. Nested groups share the element name, so only an end
            // tag at this depth closes this group.
            int coreDepth = reader.XmlReader.Depth;

            while (true)
            {
                // Each child constructor reads through its own element, so after it returns the
                // reader sits on that child's end node. The following Read then moves past it.
                if (reader.XmlReader.Depth > coreDepth)
                {
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						nonVisualProperties = new GroupShapeNonVisualProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						shapeProperties = new GroupShapeProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						ConnectionShape element = new ConnectionShape(reader);
						elements.Add(element);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						GraphicFrame element = new GraphicFrame(reader);
						elements.Add(element);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						// Recursion for nested groups. The inner Parse stops at its own, deeper
						// end tag, so the depth test below does not end the outer loop there.
						GroupShape element = new GroupShape(reader);
						elements.Add(element);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						Picture element = new Picture(reader);
						elements.Add(element);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
					{
						Shape element = new Shape(reader);
						elements.Add(element);
					}
				}

                // Ends on this group's closing tag, or at once for a self-closing grpSp, and
                // leaves the reader on that node for the caller.
                if (reader.XmlReader.Depth == coreDepth && reader.XmlReader.LocalName == objectName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GroupShape Clone()
        {
            // Builds a deep copy, so changes to the copy's properties or child list do not reach
            // this instance.
            GroupShape cloned = new GroupShape();

            cloned.nonVisualProperties = nonVisualProperties.Clone();
            cloned.shapeProperties = shapeProperties.Clone();

            foreach (var element in elements)
            {
                // Each child is copied through IGroupElement.Clone, so nested groups are copied
                // recursively.
                cloned.elements.Add(element.Clone());
            }

            return cloned;
        }

        /// <summary>
        /// Both explicit interface Clone methods return the same deep copy as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
			string xml = "<cdr:grpSp>";
			
			string nonVisualPropertiesXml = nonVisualProperties.ToString();
			xml += nonVisualPropertiesXml;

			string shapePropertiesXml = shapeProperties.ToString();
			xml += shapePropertiesXml;

			for (int i = 0; i < elements.Count; ++i)
			{
				xml += elements[i].ToString();
			}

			xml += "</cdr:grpSp>";

			return xml;
        }

        public GroupShapeProperties ShapeProperties
        {
            get
            { 
                return shapeProperties;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy. Adding or removing items changes what ToString
        /// writes and what Clone copies.
        /// </summary>
        public IList<IGroupElement> Elements
        {
            get
            {
                return elements;
            }
        }

        public Independentsoft.Office.Drawing.GroupShapeLocking Locking
        {
            get
            {
                // May return null when no grpSpLocks was read or set. The nested objects on the
                // way to it are never null.
                return nonVisualProperties.NonVisualDrawingProperties.Locking;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.Locking = value;
            }
        }

        public string ID
        {
            get
            {
                // ID, Name, Description and IsHidden all read and write the cNvPr object that
                // ToString serializes.
                return nonVisualProperties.NonVisualProperties.ID;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.ID = value;
            }
        }

        public string Name
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Name;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Description;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Description = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.IsHidden = value;
            }
        }
    }
}
