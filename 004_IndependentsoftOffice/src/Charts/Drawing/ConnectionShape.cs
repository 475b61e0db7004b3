/*
 * Models a connector shape (cxnSp) inside a chart drawing; it can sit inside a group or directly
 * under an anchor. Parse reads the macro and fPublished attributes, then the non-visual
 * properties, shape properties, style and extension list, and ToString writes them back in a fixed
 * order. The non-visual block holds further nested objects. The ID, name, description, hidden
 * flag, locking and connection endpoints exposed here read and write straight through to those
 * objects.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public class ConnectionShape : IGroupElement, IAnchorElement
	{
		/// <summary>
		/// Created up front, like nonVisualProperties below, so ToString and Clone can use both
		/// without null checks; parsing replaces the instance when spPr is present.
		/// </summary>
		private ShapeProperties shapeProperties = new ShapeProperties();
		private ShapeStyle style;
		private bool publish;
		private string macro;
		private ExtensionList extensionList;
		private ConnectionShapeNonVisualProperties nonVisualProperties = new ConnectionShapeNonVisualProperties();
		
		public ConnectionShape()
		{

		}
	
		internal ConnectionShape(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read first, while the reader is still on the cxnSp start tag, because the
		/// loop below moves it off. publish stays false when fPublished is missing or empty. The
		/// extension list is matched in the main DrawingML namespace and the other children in the
		/// chart-drawing namespace. The loop ends on the cxnSp end tag or a self-closing cxnSp.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "cxnSp";

			macro = reader.XmlReader.GetAttribute("macro");
			string publishString = reader.XmlReader.GetAttribute("fPublished");
			
            if(publishString != null && publishString.Length > 0)
			{
				publish = ChartsEnumUtil.ParseBoolean(publishString);
			}

			while(true)
			{	
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
				{
					this.nonVisualProperties = new ConnectionShapeNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.extensionList = new ExtensionList(reader);
                }

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}//end of while
		}//end of Parse

		/// <summary>
		/// Non-visual and shape properties are always cloned; style and extension list only when
		/// present; the macro string and publish flag are copied as values.
		/// </summary>
		public ConnectionShape Clone()
		{
			ConnectionShape clone = new ConnectionShape();
			clone.nonVisualProperties = this.nonVisualProperties.Clone();
			clone.shapeProperties = this.shapeProperties.Clone();

			if(this.style != null)
			{
				clone.style = this.style.Clone();
			}

			clone.publish				= this.publish;
			clone.macro	= this.macro;
			
			if(this.extensionList != null)
			{
				clone.extensionList = this.extensionList.Clone();
			}

			return clone;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IAnchorElement IAnchorElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The macro passes through Util.EncodeEscapeCharacters before going into the attribute.
		/// fPublished is written only as 1 when true, so false is expressed by leaving it out.
		/// Children follow in the order nvCxnSpPr, spPr, style, extLst.
		/// </summary>
		public override string ToString() 
		{	
			string attributes = "";
			
			if(this.macro != null)
			{
				attributes += " macro=\"" + Util.EncodeEscapeCharacters(this.macro) + "\"";
			}

			if(this.publish)
			{
				attributes += " fPublished=\"1\"";
			}
			
			string valueString = "<cdr:cxnSp" + attributes + ">";

			string nonVisualPropertiesString = this.nonVisualProperties.ToString();
			valueString += nonVisualPropertiesString;
			string shapePropertiesString = this.shapeProperties.ToString();
			valueString += shapePropertiesString;

			if(this.style != null)
			{
				valueString += this.style.ToString();
			}

			if (this.ExtensionList != null)
			{
				valueString += this.ExtensionList.ToXml("a:extLst");
			}

			valueString += "</cdr:cxnSp>";

			return valueString;
		}//end of ToString

		public Independentsoft.Office.Drawing.ExtensionList ExtensionList
		{
			get
			{ 
				return this.extensionList;
			} 
			set
			{
				this.extensionList = value;
			}
		}

		/// <summary>
		/// Get-only: the instance is replaced only by parsing, and callers change shape properties
		/// by editing the returned object.
		/// </summary>
		public ShapeProperties ShapeProperties
		{
			get
			{ 
				return this.shapeProperties;
			} 
		}

		public ShapeStyle Style
		{
			get
			{ 
				return this.style;
			} 
			set
			{
				this.style = value;
			}
		}

		public string Macro
		{
			get
			{ 
				return this.macro;
			} 
			set
			{
				this.macro = value;
			}
		}

		public bool Publish
		{
			get
			{ 
				return this.publish;
			} 
			set
			{
				this.publish = value;
			}
		}

		/// <summary>
		/// This and the properties below forward to the nested non-visual objects. Those objects
		/// are created with the shape and only replaced by non-null parsed or cloned instances, so
		/// the chain does not meet a null.
		/// </summary>
		public ConnectionShapeLocking Locking
		{
			get
			{
				return this.nonVisualProperties.NonVisualDrawingProperties.Locking;
			}
			set
			{
				this.nonVisualProperties.NonVisualDrawingProperties.Locking = value; 
			}
		}

		public ConnectionStart Start
		{
			get
			{
				return this.nonVisualProperties.NonVisualDrawingProperties.Start;
			}
			set
			{
				this.nonVisualProperties.NonVisualDrawingProperties.Start = value; 
			}
		}

		public ConnectionEnd End
		{
			get
			{
				return this.nonVisualProperties.NonVisualDrawingProperties.End;
			}
			set
			{
				this.nonVisualProperties.NonVisualDrawingProperties.End = value; 
			}
		}

		public string ID
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.ID;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.ID = value;
			}
		}
	
		public string Name
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.Name;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.Name = value;
			}
		}

		public string Description
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.Description;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.Description = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.IsHidden;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.IsHidden = value;
			}
		}
	}//end of ConnectionShape
}//end of namespace Independentsoft.Office.Charts.Drawing
