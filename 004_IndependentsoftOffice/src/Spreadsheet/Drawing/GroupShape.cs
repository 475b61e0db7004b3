/*
 * Reads a group shape (grpSp) from a spreadsheet drawing into a tree of objects and writes it back
 * as XML text. Parse walks the reader once. It hands the group's non-visual properties, its shape
 * properties and each child shape to their own reading constructors, which read their elements
 * before control returns here. Children are kept in document order in one list, and ToString
 * writes the properties first and then the children in that same order. Clone builds an
 * independent copy by cloning each part, and the public properties reach into the nested
 * non-visual objects so callers can edit id, name, description, hidden state and locking directly.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class GroupShape:IGroupElement, IAnchorElement
	{ 
		/// <summary>
		/// Both property holders start as empty instances, so a group built in code can be written
		/// or cloned without parsing. Parse replaces them when the matching elements appear.
		/// </summary>
		private GroupShapeNonVisualProperties nonVisualProperties				= new GroupShapeNonVisualProperties();
		private GroupShapeProperties shapeProperties							= new GroupShapeProperties();
		/// <summary>
		/// Child shapes in document order. Nested groups appear here as GroupShape instances, which
		/// gives a recursive tree.
		/// </summary>
		private System.Collections.Generic.IList<IGroupElement> elements		= new System.Collections.Generic.List<IGroupElement>();

		public GroupShape()
		{
	          
		}

		internal GroupShape(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// The depth of the opening grpSp tag marks this group's own level. A nested grpSp,
			// being deeper, is read as a child, while the end tag at this level stops the loop.
			int startDepth = reader.XmlReader.Depth;

			while (true)
			{
				// Stops at this group's closing tag, or at once when the group is an empty
				// element. A non-empty opening tag at this depth falls through and is stepped over
				// by the Read at the bottom.
				if(reader.XmlReader.Depth == startDepth && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing"  &&  (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					nonVisualProperties = new GroupShapeNonVisualProperties(reader);
				}
				else if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					shapeProperties = new GroupShapeProperties(reader);
				}
				else if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					ConnectionShape element = new ConnectionShape(reader);
					elements.Add(element);
				}
				else if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					GraphicFrame element = new GraphicFrame(reader);
					elements.Add(element);
				}
				else if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					// Recursion: the child group reads up to its own closing tag. That end tag is
					// deeper than startDepth, so it never matches the stop test here.
					GroupShape element = new GroupShape(reader);
					elements.Add(element);
				}
				else if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					Picture element = new Picture(reader);
					elements.Add(element);
				}
				else if(reader.XmlReader.Depth > startDepth && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					Shape element = new Shape(reader);
					elements.Add(element);
				}
				else if(reader.XmlReader.Depth == (startDepth + 1) && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
				{
					// Alternate content is taken only as a direct child (depth startDepth + 1) and
					// is stored as its raw XML, so it can be written back unchanged.
					string xml= reader.XmlReader.ReadOuterXml();
					VerbatimDrawingElement element = new VerbatimDrawingElement(xml);
					elements.Add(element);
					// ReadOuterXml already moved the reader past the element, so skipping the Read
					// below avoids passing over the next sibling.
					continue;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Deep copy: each child is cloned through its interface, so the copy's list and parts can
		/// be changed without touching this group.
		/// </summary>
		public GroupShape Clone()
		{
			GroupShape copy = new GroupShape();

			copy.nonVisualProperties = nonVisualProperties.Clone();
			copy.shapeProperties = shapeProperties.Clone();

			foreach(IGroupElement element in elements)
			{
				copy.elements.Add(element.Clone());
			}

			return copy;
		}

		/// <summary>
		/// These explicit interface implementations let the group be cloned from code that holds it
		/// only as a group child or an anchor element. Both return the same deep copy as Clone.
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
		/// Output order is fixed: nvGrpSpPr, then grpSpPr, then each child. For a group with one
		/// shape child the result is "&lt;xdr:grpSp&gt;" + non-visual XML + shape-properties XML +
		/// the shape's XML + "&lt;/xdr:grpSp&gt;".
		/// </summary>
		public override string ToString()
		{
			string value = "<xdr:grpSp>";
			
			string nonVisuals = nonVisualProperties.ToString();
			value += nonVisuals;

			string shapePropertiesString = shapeProperties.ToString();
			value += shapePropertiesString;

			for(int i = 0; i < elements.Count; i++)
			{
				value += elements[i].ToString();
			}
			
			value += "</xdr:grpSp>";

			return value;
		}

		public GroupShapeProperties ShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}
		
		/// <summary>
		/// Returns the live list, so adding or removing items changes what ToString and Clone
		/// produce.
		/// </summary>
		public System.Collections.Generic.IList<IGroupElement> Elements
		{
			get
			{
				return elements;
			}
		}

		/// <summary>
		/// Locking, ID, Name, Description and IsHidden pass straight through to the nested
		/// non-visual property objects and hold no state of their own.
		/// </summary>
		public Independentsoft.Office.Drawing.GroupShapeLocking Locking
		{
		    set
	        {
	    		nonVisualProperties.NonVisualDrawingProperties.Locking = value;
	        }
			get
			{
				return nonVisualProperties.NonVisualDrawingProperties.Locking;
			}
	    }

		public string ID
		{
		    set
	        {
                nonVisualProperties.NonVisualProperties.ID = value;
	        }
			get
			{
				return nonVisualProperties.NonVisualProperties.ID;
			}
	    }
        
		public string Name
		{
		    set
	        {
		        nonVisualProperties.NonVisualProperties.Name = value;
	        }
			get
			{
				return nonVisualProperties.NonVisualProperties.Name;
			}
	    }
        
		public string Description
		{
		    set
	        {
		        nonVisualProperties.NonVisualProperties.Description = value;
	        }
			get
			{
				return nonVisualProperties.NonVisualProperties.Description;
			}
	    }

		public bool IsHidden
		{
		    set
	        {
			    nonVisualProperties.NonVisualProperties.IsHidden = value;
	        }
			get
			{
				return nonVisualProperties.NonVisualProperties.IsHidden;
			}
	    }
	}
}
