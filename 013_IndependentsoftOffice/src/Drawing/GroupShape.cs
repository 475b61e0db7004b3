using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents a group shape that can contain its own coordinate system.
	/// </summary>
	public class GroupShape : IGroupElement  //CT_GroupShape
	{
		private string extensionListXml;
		/// <summary>
		/// Starts with empty defaults, so ToString and the pass-through properties work on a shape
		/// that was built without parsing.
		/// </summary>
		private NonVisualGroupShapeProperties nonVisualProperties = new NonVisualGroupShapeProperties();
		private GroupShapeProperties properties = new GroupShapeProperties();
		private IList<IGroupElement> elements = new List<IGroupElement>();

		/// <summary>
		/// Initializes a new instance of the GroupShape class.
		/// </summary>
		public GroupShape()
		{
		}

        internal GroupShape(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader) 
		{
			// The depth is recorded so that the end tag of a nested grpSp, which sits deeper, does
			// not stop this loop.
			int depth = reader.Depth;

			// Ends only on this group's own end tag at the starting depth, or on the element
			// itself when it is empty.
			while (!(reader.Depth == depth && reader.LocalName == "grpSp" && reader.NamespaceURI == Namespace.drawingml && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				// Only direct and deeper descendants are examined. The start element itself sits
				// at the starting depth and is skipped here.
				if (reader.Depth > depth)
				{
					if (reader.IsStartElement() && reader.LocalName == "nvGrpSpPr" && reader.NamespaceURI == Namespace.drawingml)
					{
						// Each child constructor consumes the reader up to that child's end tag.
						// The Read below then steps past it.
						nonVisualProperties = new NonVisualGroupShapeProperties(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "grpSpPr" && reader.NamespaceURI == Namespace.drawingml)
					{
						properties = new GroupShapeProperties(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "cxnSp" && reader.NamespaceURI == Namespace.drawingml)
					{
						ConnectionShape connectionShape = new ConnectionShape(reader);
						// Children are kept in document order, and ToString writes them back in
						// that same order.
						elements.Add(connectionShape);
					}
					else if (reader.IsStartElement() && reader.LocalName == "graphicFrame" && reader.NamespaceURI == Namespace.drawingml)
					{
						GraphicFrame graphicFrame = new GraphicFrame(reader);
						elements.Add(graphicFrame);
					}
					else if (reader.IsStartElement() && reader.LocalName == "grpSp" && reader.NamespaceURI == Namespace.drawingml)
					{
						// A nested group parses itself recursively using its own recorded depth.
						GroupShape groupShape = new GroupShape(reader);
						elements.Add(groupShape);
					}
					else if (reader.IsStartElement() && reader.LocalName == "pic" && reader.NamespaceURI == Namespace.drawingml)
					{
						GvmlPicture gvmlPicture = new GvmlPicture(reader);
						elements.Add(gvmlPicture);
					}
					else if (reader.IsStartElement() && reader.LocalName == "sp" && reader.NamespaceURI == Namespace.drawingml)
					{
						Shape shape = new Shape(reader);
						elements.Add(shape);
					}
					else if (reader.IsStartElement() && reader.LocalName == "txSp" && reader.NamespaceURI == Namespace.drawingml)
					{
						TextShape textShape = new TextShape(reader);
						elements.Add(textShape);
					}
					else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.drawingml)
					{
						if (reader.IsStartElement())
						{
							if (reader.IsEmptyElement)
							{
								// Skip moves past the empty element. The loop continues so the
								// Read below does not move the reader a second time.
								reader.Skip();
								continue;
							}

							// ReadInnerXml already leaves the reader past the end tag, so the Read
							// below must not also run.
							extensionListXml = reader.ReadInnerXml();
							continue;
						}
					}
				}

				reader.Read();
			}
		}
		
		/// <summary>
		/// Creates an exact copy of this GroupShape and all its properties.
		/// </summary>
		/// <returns>A GroupShape object that is a copy of this instance</returns>
		public GroupShape Clone()
		{
			GroupShape groupShape = new GroupShape();

			// A deep copy: the property objects and every child are cloned, so editing the copy
			// never changes this shape.
			groupShape.nonVisualProperties = nonVisualProperties.Clone();
			groupShape.properties = properties.Clone();

			foreach (IGroupElement element in elements)
			{
				groupShape.elements.Add(element.Clone());
			}
			
			// Strings are immutable, so sharing the extension XML is enough.
			groupShape.extensionListXml = extensionListXml;

			return groupShape;
		}
        
		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString()
		{
			string xml = "<a:grpSp>";
			
			string nonVisualPropertiesString = nonVisualProperties.ToString();
			// The non-visual block is left out when its text equals the fixed empty form that
			// IsEmpty checks for.
			if (!NonVisualGroupShapeProperties.IsEmpty(nonVisualPropertiesString))
			{
				xml += nonVisualPropertiesString;
			}
			
			string propertiesString = properties.ToString();
			if (!GroupShapeProperties.IsEmpty(propertiesString))
			{
				xml += propertiesString;
			}
			
			// Children are written after the properties, following the element order that parsing
			// accepted.
			for (int i = 0; i < elements.Count; ++i)
			{
				xml += elements[i].ToString();
			}
			
			// A null value writes no extLst. An empty string still writes an empty extLst element.
			if (extensionListXml != null)
			{
				xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}
			
			xml += "</a:grpSp>";
			
			return xml;
		}

		/// <summary>
		/// Gets or sets the extension listXML string. This element specifies all future extensions that have been added to drawingML.
		/// In certain situations, there are requirements for future extensions to the drawingML specification.
		/// This extension list allows for future additions to the specification while still maintaining full compatibility with earlier ink versions.
		/// </summary>
		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}

		/// <summary>
		/// Gets the group shape properties.
		/// The properties of a group shape group shape typically control two coordinate systems in Office Open XML:
		/// The shape coordinate system (described by ECMA-376 Part 1, §20.1.7.3), and 
		/// the child coordinate system (described by ECMA-376 Part 1, §20.1.7.4)
		/// All children members of the group then have their extents adjusted and placed in the shape coordinate system as it has been specified,
		/// followed by being rotated/flipped based on the group’s transformation values.
		/// </summary>
		public GroupShapeProperties ShapeProperties
		{
			get
			{
				return properties;
			}
		}

		/// <summary>
		/// Gets the drawing elements in shape group. This includes all types of drawing elements automatically.
		/// </summary>
		public IList<IGroupElement> Elements
		{
			get
			{
				return elements;
			}
		}
		
		/// <summary>
		/// Gets or sets the settings for which modifications to a group shape are denied. These are referred to as resize locking properties.
		/// </summary>
		public GroupShapeLocking Locking
		{
			get
			{
			    // Returns null until a locking element has been parsed or set. The locking object
			    // itself is held by the non-visual drawing properties.
			    return nonVisualProperties.NonVisualGroupDrawingShapeProperties.Locking;
			}
			set
			{
				nonVisualProperties.NonVisualGroupDrawingShapeProperties.Locking = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the shape ID. This attribute has information about the shape for the application, spreadsheets, external link cells, for example, can reference the drawing set by its unique ID.
		/// </summary>
		public string ID
		{
			get
			{
				return nonVisualProperties.NonVisualProperties.ID;
			}
			set
			{
				nonVisualProperties.NonVisualProperties.ID = value;
			}
		}
		
        /// <summary>
		/// Gets or sets the shape name. This attribute specifies the name of the shape, exclusive of any numbering applied on load or creation.
		/// </summary>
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
		
        /// <summary>
		/// Gets or sets the description. This attribute specifies a description of the shape.
		/// </summary>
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
		
        /// <summary>
		/// Gets ors sets a flag indicating whether the shape is hidden. If the shape is hidden, then its state is saved, but it is not be displayed when the drawing is displayed.
		/// </summary>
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
