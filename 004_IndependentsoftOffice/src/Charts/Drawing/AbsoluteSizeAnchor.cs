/*
 * Reads and writes a chart-drawing absSizeAnchor element, which places one drawing object by a
 * starting point and a fixed extent. The reader-based constructor runs Parse. Parse walks the
 * element's children and hands each recognized one to that type's own reader constructor: a
 * picture, graphic frame, shape, group shape or connection shape, plus the from point and the ext
 * size. The object and start point are stored in fields of the Anchor base class, and the extent
 * is stored here. Clone copies the three parts, and ToString writes them back as cdr-prefixed XML.
 */
using Independentsoft.Office.Drawing;
using System.Linq;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public class AbsoluteSizeAnchor : Anchor
	{
		private ShapeExtent shapeExtent;
		
		public AbsoluteSizeAnchor()
		{

		}
	
		internal AbsoluteSizeAnchor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the absSizeAnchor start tag. Each pass checks the current node
		/// against the known children. The loop stops when the node is the absSizeAnchor end tag,
		/// or when the start tag itself is self-closing, so an empty anchor ends on the first pass
		/// with all parts null. If object children appear more than once, the last one read
		/// replaces the earlier ones.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "absSizeAnchor";

			while(true)
			{	
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.element = new Picture(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.element = new GraphicFrame(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.element = new Shape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.element = new GroupShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.element = new ConnectionShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.start = new StartAnchorPoint(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.shapeExtent = new ShapeExtent(reader);
                }

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}//end of while
		}//end of Parse

		/// <summary>
		/// Null parts stay null in the copy; each present part is copied through its own Clone
		/// rather than shared by reference.
		/// </summary>
		public AbsoluteSizeAnchor Clone()
		{
			AbsoluteSizeAnchor clone = new AbsoluteSizeAnchor();
			
			if(this.element != null)
			{
				clone.element = this.element.Clone();
			}

			if(this.start != null)
			{
				clone.start = this.start.Clone();
			}

			if(this.shapeExtent != null)
			{
				clone.shapeExtent = this.shapeExtent.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Lets code holding only the Anchor base type copy this anchor through the subtype's
		/// Clone.
		/// </summary>
		internal override Anchor CloneAnchor()
		{
			return Clone();
		}

		/// <summary>
		/// Writes from, then ext, then the object, whatever order they had in the source. A missing
		/// part is left out, and with none set the result is an empty absSizeAnchor element that
		/// still carries the cdr namespace declaration.
		/// </summary>
		public override string ToString() 
		{	
			string valueString = "<cdr:absSizeAnchor xmlns:cdr=\"http://schemas.openxmlformats.org/drawingml/2006/chartDrawing\">";

			if(start != null)
			{
				valueString += start.ToString();
			}

			if (shapeExtent != null)
			{
				valueString += shapeExtent.ToString();
			}

			if(element != null)
			{
				valueString += element.ToString();
			}

			valueString += "</cdr:absSizeAnchor>";

			return valueString;
		}//end of ToString

		public ShapeExtent ShapeExtent
		{
			get
			{ 
				return this.shapeExtent;
			} 
			set
			{
				this.shapeExtent = value;
			}
		}
	}//end of AbsoluteSizeAnchor
}//end of namespace Independentsoft.Office.Charts.Drawing
