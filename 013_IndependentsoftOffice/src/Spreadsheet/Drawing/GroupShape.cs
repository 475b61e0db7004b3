using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// A grouped shape within DrawingML.
    /// </summary>
	public class GroupShape : IGroupElement,IAnchorElement
    {
	    /// <summary>
	    /// Fields start non-null so the property accessors and ToString work on a group built with
	    /// the public constructor.
	    /// </summary>
	    private GroupShapeNonVisualProperties      nonVisualProperties     = new GroupShapeNonVisualProperties();
		private GroupShapeProperties       shapeProperties         = new GroupShapeProperties();
        private IList<IGroupElement>       elements                = new List<IGroupElement>();

		/// <summary>
		/// Initializes a new instance of the Independentsoft.Office.Spreadsheet.Drawing.GroupShape class.
		/// </summary>
		public GroupShape()
		{
		}

	    internal GroupShape(SpreadsheetReader reader)
	    {
		    Parse(reader);
	    }

	    /// <summary>
	    /// Consumes the reader up to the closing grpSp at the starting depth, so the caller resumes
	    /// after this group.
	    /// </summary>
	    private void Parse(SpreadsheetReader reader)
	    {
		    string name = "grpSp";
		    int depth = reader.XmlReader.Depth;

		    while (true)
		    {
			    // Only nodes deeper than the group's own element are children; the check keeps the
			    // group's own start tag from being taken as a nested group.
			    if (reader.XmlReader.Depth > depth)
			    {
				    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
					    nonVisualProperties = new GroupShapeNonVisualProperties(reader);
				    }
				    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == GroupShapeProperties.Name && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
					    shapeProperties = new GroupShapeProperties(reader);
				    }
				    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
						ConnectionShape connectionShape = new ConnectionShape(reader);
						elements.Add(connectionShape);
				    }
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
						GraphicFrame graphicFrame = new GraphicFrame(reader);
						elements.Add(graphicFrame);
				    }
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
						GroupShape groupShape = new GroupShape(reader);
						elements.Add(groupShape);
				    }
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
						Picture picture = new Picture(reader);
						elements.Add(picture);
				    }
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == Shape.Name && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				    {
						Shape shape = new Shape(reader);
						elements.Add(shape);
				    }
			    }

				if (reader.XmlReader.Depth == depth && reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				{
					// A self-closing grpSp has no end tag, so IsEmptyElement is the only way out
					// for it.
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
			
			    reader.XmlReader.Read();
		    }
	    }

        /// <summary>
        /// Creates new instance od Independentsoft.Office.Spreadsheet.Drawing.GroupShape that is a copy of the current instance.
        /// </summary>
		public GroupShape Clone()
		{
			GroupShape copy = new GroupShape();

			if (nonVisualProperties != null)
			{
				copy.nonVisualProperties = nonVisualProperties.Clone();
			}

			if (shapeProperties != null)
			{
				copy.shapeProperties = shapeProperties.Clone();
			}

			// Children are cloned one by one so the copy never shares element instances with the
			// source.
			foreach(IGroupElement element in elements)
			{
				copy.elements.Add(element.Clone());
			}
			
			return copy;
		}

		/// <summary>
		/// Both explicit interface clones return the same deep copy typed as GroupShape.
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
		/// Returns a string that represents the current instance.
		/// </summary>
		public override string ToString()
		{
			// Child output order is nonvisual properties, then shape properties, then elements in
			// list order.
			string val = "<xdr:grpSp>";

			string nonVisualPropertiesString = nonVisualProperties.ToString();

			if (!GroupShapeNonVisualProperties.IsEmpty(nonVisualPropertiesString))
			{
				val += nonVisualPropertiesString;
			}

			string shapePropertiesString = shapeProperties.ToString();

			if (!GroupShapeProperties.IsEmpty(shapePropertiesString))
			{
				val += shapePropertiesString;
			}

			// Elements are written in the order they were read or added.
			for (int i = 0; i < elements.Count;i++)
			{
				val += elements[i].ToString();
			}

			val += "</xdr:grpSp>";

			return val;
		}
			
        /// <summary>
        /// Visual shape properties that can be applied to a group shape.
        /// </summary>
		public GroupShapeProperties ShapeProperties
		{
			get { return shapeProperties; }	
		}

        /// <summary>
        /// Elements.
        /// </summary>
		public IList<IGroupElement> Elements
		{
			get { return elements; }	
		}

        /// <summary>
        /// Specifies the locking attributes which should be honored when editing a document through the user interface.
        /// </summary>
		public Independentsoft.Office.Drawing.GroupShapeLocking Locking
		{
			get 
			{
				return nonVisualProperties.NonVisualGroupShapeProperties.Locking;
			}	
			set
			{
				nonVisualProperties.NonVisualGroupShapeProperties.Locking = value;
			}
		}

		/// <summary>
		/// Specifies the non-visual drawing element ID of the group shape. This ID must be unique across all non-visual drawing elements in a given document.
		/// </summary>
		public string ID
		{
			get 
			{
				return nonVisualProperties.NonVisualDrawingProperties.ID;
			}	
			set
			{
				nonVisualProperties.NonVisualDrawingProperties.ID = value;
			}
		}
		
		/// <summary>
		/// Specifies the name of the group shape.
		/// </summary>
		public string Name
		{
			get 
			{
				return nonVisualProperties.NonVisualDrawingProperties.Name;
			}	
			set
			{
				nonVisualProperties.NonVisualDrawingProperties.Name = value;
			}
		}
		
		/// <summary>
		/// Specifies a textual description of the group shape.
		/// </summary>
		public string Description
		{
			get 
			{
				return nonVisualProperties.NonVisualDrawingProperties.Description;
			}	
			set
			{
				nonVisualProperties.NonVisualDrawingProperties.Description = value;
			}
		}
		
		/// <summary>
		/// This element specifies whether a particular shape should be hidden in the current view.
		/// </summary>
		public bool IsHidden
		{
			get 
			{
				return nonVisualProperties.NonVisualDrawingProperties.IsHidden;
			}	
			set
			{
				nonVisualProperties.NonVisualDrawingProperties.IsHidden = value;
			}
		}
    }
}
