/*
 * Represents a oneCellAnchor in a spreadsheet drawing: a starting cell point, an extent, one
 * drawing object and client data. Parse passes each recognised child to its reading constructor
 * until the anchor's closing tag. ToString writes from, ext, the object and clientData in that
 * order. The element and clientData members are inherited from Anchor, and CloneAnchor lets code
 * that holds only an Anchor get the same deep copy as Clone.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class OneCellAnchor:Anchor
	{
		private StartAnchorPoint start;
		private ShapeExtent extent;

		public OneCellAnchor()
		{
	          
		}
		
		internal OneCellAnchor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// No depth is tracked. Every matching start tag met before the closing oneCellAnchor
			// tag is taken, and each drawing-object match replaces element, so the last one read
			// wins. A grpSp's own children are read inside GroupShape, so they do not replace
			// element here.
			while (true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					element = new Picture(reader);
				}
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "clientData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					clientData = new ClientData(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					start = new StartAnchorPoint(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					extent = new ShapeExtent(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					element = new GraphicFrame(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					element = new Shape(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					element = new GroupShape(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					element = new ConnectionShape(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
				{
					// Alternate content is kept as raw XML and written back unchanged as the
					// anchor's object.
					string xml= reader.XmlReader.ReadOuterXml();
					element = new VerbatimDrawingElement(xml);
					// ReadOuterXml already moved the reader past the element, so the Read below is
					// skipped.
					continue;
				}
                    
				// Stops on the closing tag, or immediately when the anchor is an empty element.
				if(reader.XmlReader.LocalName == "oneCellAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing"  &&  (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Deep copy: each part is cloned only when present, so null parts stay null.
		/// </summary>
		public OneCellAnchor Clone()
		{
			OneCellAnchor copy = new OneCellAnchor();

			if(element != null)
			{
				copy.element = element.Clone();
			}

			if(clientData != null)
			{
				copy.clientData = clientData.Clone();
			}

			if(start != null)
			{
				copy.start = start.Clone();
			}

			if(extent != null)
			{
				copy.extent = extent.Clone();
			}

			return copy;
		}

		internal override Anchor CloneAnchor()
		{
			return Clone();
		}

		/// <summary>
		/// Every part is optional. An anchor with nothing set writes just
		/// "&lt;xdr:oneCellAnchor&gt;&lt;/xdr:oneCellAnchor&gt;".
		/// </summary>
		public override string ToString()
		{
			string value = "<xdr:oneCellAnchor>";
			
			if(start != null)
			{
				value +=  start.ToString();
			}

			if(extent != null)
			{
				value +=  extent.ToString();
			}

			if(element != null)
			{
				value +=  element.ToString();
			}

			if(clientData != null)
			{
				value +=  clientData.ToString();
			}

			value += "</xdr:oneCellAnchor>";

			return value;
		}

		public StartAnchorPoint Start
		{
		    set
	        {
		        start = value;
	        }
			get
			{
				return start;
			}
	    }

		public ShapeExtent Extent
		{
		    set
	        {
		        extent = value;
	        }
			get
			{
				return extent;
			}
	    }
	}
}
