using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Specifies a shape.
	/// </summary>
	public class Shape : IGroupElement, IAnchorElement
	{
		/// <summary>
		/// This field starts non-null and has no setter, so Clone and ToString use it without a
		/// null check.
		/// </summary>
		private ShapeProperties shapeProperties = new ShapeProperties();
		private ShapeTextBody shapeTextBody;
		private ShapeStyle shapeStyle;
		/// <summary>
		/// Also starts non-null. Locking, IsTextBox, ID, Name, Description and IsHidden all go
		/// through it.
		/// </summary>
		private NonVisualConnectorProperties nonVisualConnector = new NonVisualConnectorProperties();
		private bool lockText;
		private bool publish;
		private string macro;
		private string textLink;

		/// <summary>
		/// Initializes a new instance of the Shape class.
		/// </summary>
		public Shape()
		{
		}

		internal Shape(FileReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Expects the reader to be on the xdr:sp start element, because the attributes are read
		/// from the current node before the loop.
		/// </summary>
		private void Read(FileReader reader)
		{
			string nodeName = "xdr:sp";

			this.macro = reader.XmlReader.GetAttribute("macro");
			this.textLink = reader.XmlReader.GetAttribute("textLink");
			string lockText = reader.XmlReader.GetAttribute("fLocksText");
			string publish = reader.XmlReader.GetAttribute("fPublished");

			// fLocksText and fPublished are parsed only when present and non-empty, so a missing
			// attribute leaves the flag false.
			if (!string.IsNullOrEmpty(lockText))
			{
				this.lockText = Bool.Parse(lockText);
			}

			if (!string.IsNullOrEmpty(publish))
			{
				this.publish = Bool.Parse(publish);
			}

			// Each recognised child is handed to its own constructor, which reads up to that
			// child's end. Unrecognised nodes are stepped over one Read at a time.
			while (!(((reader.XmlReader.LocalName == nodeName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					this.shapeProperties = new ShapeProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					this.nonVisualConnector = new NonVisualConnectorProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					this.shapeTextBody = new ShapeTextBody(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					this.shapeStyle = new ShapeStyle(reader);
				}

				// The end test comes after the child handlers, so a self-closing xdr:sp or its
				// closing tag stops the loop before Read moves past it.
				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of this Shape instance.
		/// </summary>
		/// <returns>A copy of this Shape instance.</returns>
		public Shape Clone()
		{
			// Every nested object is cloned rather than shared, so editing the copy never changes
			// this shape. The strings are shared, which C# string immutability permits.
			Shape shape = new Shape();

			shape.shapeProperties = this.shapeProperties.Clone();

			if (this.shapeTextBody != null)
			{
				shape.shapeTextBody = this.shapeTextBody.Clone();
			}

			if (this.shapeStyle != null)
			{
				shape.shapeStyle = this.shapeStyle.Clone();
			}

			shape.lockText = this.lockText;
			shape.publish = this.publish;
			shape.macro = this.macro;
			shape.textLink = this.textLink;

			shape.nonVisualConnector = this.nonVisualConnector.Clone();

			return shape;
		}

		IGroupElement IGroupElement.Clone()
		{
			return this.Clone();
		}

		IAnchorElement IAnchorElement.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>A string that represents this object.</returns>
		public override string ToString()
		{
			string result = "";

			if (this.macro != null)
			{
				result += " macro=\"" + Util.EncodeEscapeCharacters(this.macro) + "\" ";
			}

			if (this.textLink != null)
			{
				result += " textLink=\"" + Util.EncodeEscapeCharacters(this.textLink) + "\" ";
			}

			if (this.lockText)
			{
				result += " fLocksText=\"1\"";
			}

			if (this.publish)
			{
				result += " fPublished=\"1\"";
			}
			
			// Children are written in the order nvSpPr, spPr, style, txBody. Changing this order
			// changes the element order in the drawing part.
			string xml = "<xdr:sp" + result + ">";

			string nonVisualProperties = this.nonVisualConnector.ToString();

			// A non-visual block with nothing inside is left out instead of being written as an
			// empty pair of tags.
			if (!NonVisualConnectorProperties.IsEmpty(nonVisualProperties))
			{
				xml += nonVisualProperties;
			}

			string shapeProperies = this.shapeProperties.ToString();

			if (!ShapeProperties.IsEmpty(shapeProperies))
			{
				xml += shapeProperies;
			}

			if (this.shapeStyle != null)
			{
				xml += this.shapeStyle.ToString();
			}

			if (this.shapeTextBody != null)
			{
				xml += this.shapeTextBody.ToString();
			}
			
			xml += "</xdr:sp>";

			return xml;
		}

		/// <summary>
		/// Gets a ShapeProperties structure that contains general shape information.
		/// </summary>
		public ShapeProperties ShapeProperties
		{
			get
			{
				return this.shapeProperties;
			}
		}

		/// <summary>
		/// Gets or sets a ShapeTextBody structure that contains the text body for a particular shape.
		/// </summary>
		public ShapeTextBody TextBody
		{
			get
			{
				return this.shapeTextBody;
			}
			set
			{
				this.shapeTextBody = value;
			}
		}

		/// <summary>
		/// Gets or sets a ShapeStyle object that contains the style information for a particular shape.
		/// </summary>
		public ShapeStyle Style
		{
			get
			{
				return this.shapeStyle;
			}
			set
			{
				this.shapeStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether to lock the text contained in this shape.
		/// </summary>
		public bool LockText
		{
			get
			{
				return this.lockText;
			}
			set
			{
				this.lockText = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether to publish this shape.
		/// </summary>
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
		/// Gets or sets the name of a macro to invoke when the shape is clicked.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the text link of the shape.
		/// </summary>
		public string TextLink
		{
			get
			{
				return this.textLink;
			}
			set
			{
				this.textLink = value;
			}
		}

		/// <summary>
		/// Gets or sets a ShapeLocking object that contains information about locks on the shape. 
		/// </summary>
		public Independentsoft.Office.Drawing.ShapeLocking Locking
		{
			get
			{
				// Get and set go straight to the nested ConnectionLocking, so a Shape built with
				// the public constructor can be used without reading first.
				return this.nonVisualConnector.ConnectionLocking.ShapeLocking;
			}
			set
			{
				this.nonVisualConnector.ConnectionLocking.ShapeLocking = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the shape is a text box.
		/// </summary>
		public bool IsTextBox
		{
			get
			{
				// The text-box flag is stored in the ConnectionLocking flag, which ToString writes
				// as extLst="1".
				return this.nonVisualConnector.ConnectionLocking.CanvasShape;
			}
			set
			{
				this.nonVisualConnector.ConnectionLocking.CanvasShape = value;
			}
		}

		/// <summary>
		/// Gets or sets the id of the shape.
		/// </summary>
		public string ID
		{
			get
			{
				return this.nonVisualConnector.NonVisualDrawingProperties.Id;
			}
			set
			{
				this.nonVisualConnector.NonVisualDrawingProperties.Id = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the shape.
		/// </summary>
		public string Name
		{
			get
			{
				return this.nonVisualConnector.NonVisualDrawingProperties.Name;
			}
			set
			{
				this.nonVisualConnector.NonVisualDrawingProperties.Name = value;
			}
		}

		/// <summary>
		/// Gets or sets the description of the shape.
		/// </summary>
		public string Description
		{
			get
			{
				return this.nonVisualConnector.NonVisualDrawingProperties.Description;
			}
			set
			{
				this.nonVisualConnector.NonVisualDrawingProperties.Description = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the shape is hidden.
		/// </summary>
		public bool IsHidden
		{
			get
			{
				return this.nonVisualConnector.NonVisualDrawingProperties.Hidden;
			}
			set
			{
				this.nonVisualConnector.NonVisualDrawingProperties.Hidden = value;
			}
		}
	}
}
