using System;
using System.Xml;

using Independentsoft.Office.Charts;
using Independentsoft.Office.Charts.Drawing;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
	/// Specifies a shape.
	/// </summary>
    public class Shape : IGroupElement, IAnchorElement
    {
		private ShapeProperties properties = new ShapeProperties();
		private ShapeTextBody      textBody;
		private ShapeStyle          style;
		private bool                lockText;
		private bool                publish;
		private string              macro;
		private string              textLink;

		private NonVisualShapeProperties nonVisualShapeProperties = new NonVisualShapeProperties();

        /// <summary>
        /// Constructs a new Shape.
        /// </summary>
		public Shape()
		{
			
		}

		internal Shape(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader reader)
		{
            // Attributes are read first, while the reader is still on the sp start element; after
            // the loop moves on they are no longer available.
            macro = reader.Reader.GetAttribute("macro");
            textLink = reader.Reader.GetAttribute("textlink");

			string lockTextString = reader.Reader.GetAttribute("fLocksText");
            string publishString = reader.Reader.GetAttribute("fPublished");

            // An absent or empty attribute leaves lockText and publish at false.
            if (lockTextString != null && lockTextString.Length > 0)
            {
                lockText = ValueConverter.ToBoolean(lockTextString);
            }

            if (publishString != null && publishString.Length > 0)
            {
                publish = ValueConverter.ToBoolean(publishString);
            }

			while(!(reader.Reader.LocalName == "sp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.NodeType == XmlNodeType.EndElement))
			{
                // Children are recognised only in the spreadsheetDrawing namespace; any other
                // child element is passed over one node at a time.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "spPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    properties = new ShapeProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "nvSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    nonVisualShapeProperties = new NonVisualShapeProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "txBody" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    textBody = new ShapeTextBody(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "style" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.Reader.IsStartElement())
                    {
                        reader.Reader.ReadInnerXml();
                    }
                }

                // Stops on an empty sp element too, since it produces no separate end tag for the
                // loop condition to catch.
                if (reader.Reader.LocalName == "sp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

				reader.Reader.Read();
			}
		}
		
        /// <summary>
        /// Copies current object.
        /// </summary>
        /// <returns>A new copy of current object.</returns>
        public Shape Clone()
        {
            Shape clone = new Shape();

            // properties and nonVisualShapeProperties start non-null and are only replaced by
            // parsed objects, so they are cloned without a null check.
            clone.properties = properties.Clone();

            if (textBody != null)
            {
                clone.textBody = textBody.Clone();
            }

            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.lockText = lockText;
            clone.publish = publish;
            clone.macro = macro;
            clone.textLink = textLink;
            clone.nonVisualShapeProperties = nonVisualShapeProperties.Clone();

            return clone;
        }

        IGroupElement	IGroupElement.Clone() 
		{
			return Clone();
		}
		
		IAnchorElement IAnchorElement.Clone() 
		{
			return Clone();
		}

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
		public override string ToString()
		{
            string data = "";

            // A null macro or textLink writes no attribute, while an empty string still writes an
            // empty attribute.
            if (macro != null)
            {
                data = data + " macro=\"" + Utils.ToXmlString(macro) + "\"";
            }

            if (textLink != null)
            {
                data = data + " textlink=\"" + Utils.ToXmlString(textLink) + "\"";
            }

            // The flags are written only when true; false is the default and is left out of the
            // output.
            if(lockText)
            {       
                 data = data + " fLocksText=\"1\"";
            }

            if (publish)
            {
                data = data + " fPublished=\"1\"";
            }

			// Child order in the output is nvSpPr, spPr, style, then txBody.
			string xml = "<xdr:sp" + data + ">";

            // The non-visual block is serialized first and then dropped if it equals the empty
            // form, so an unset shape writes no nvSpPr element.
            string locking = nonVisualShapeProperties.ToString();
			if(!NonVisualShapeProperties.IsEmpty(locking))
			{
				xml += locking;
			}

			string shapeProperties = properties.ToString();
			if(!ShapeProperties.IsEmpty(shapeProperties))
			{
				xml += shapeProperties;
			}
			
			if(style != null)
			{
				xml += style.ToString();
			}

			if(textBody != null)
			{
				xml += textBody.ToString();
			}

			xml += "</xdr:sp>";

			return xml;
		}

		/// <summary>
		/// Gets a ShapeProperties that specifies the visual shape properties that can be applied to a shape.
		/// </summary>
        public ShapeProperties ShapeProperties
		{
			get
			{
				return properties;
			}
		}

		/// <summary>
		/// Gets or sets a ShapeTextBody that specifies a text body associated with a shape that is to be displayed within the bounding box. 
		/// </summary>
		public ShapeTextBody TextBody
		{
			get
			{
				return textBody;
			}

            set
            {
                textBody = value;
            }
		}

		/// <summary>
		/// Gets or sets a ShapeStyle that specifies the visual shape style used to be applied to the parent shape, inferring the colors specified within this shape. 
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

		/// <summary>
		/// Gets or sets the indication if shape is locked.
		/// </summary>
		public bool LockText
		{
			get
			{
				return lockText;
			}

            set
            {
                lockText = value;
            }
		}

		/// <summary>
		/// Gets or sets the indication if shape is published.
		/// </summary>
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
		/// Gets or sets the text macro associated with the shape.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the cell link of the text for the shape.
		/// </summary>
		public string TextLink
		{
			get
			{
				return textLink;
			}

            set
            {
                textLink = value;
            }
		}

        /// <summary>
        /// Gets or sets the Locking that specifies the shape locking properties shape.
        /// </summary>
        public Independentsoft.Office.Drawing.ShapeLocking Locking
        {
            get
            {
                // Locking and IsTextBox are stored on the cNvSpPr part of the non-visual
                // properties, not on the shape itself.
                return nonVisualShapeProperties.ShapeDrawingProperties.Locking;
            }

            set
            {
                nonVisualShapeProperties.ShapeDrawingProperties.Locking = value;
            }
        }

        /// <summary>
        /// Gets or sets the indication if shape is a text box.
        /// </summary>
        public bool IsTextBox
        {
            get
            {
                return nonVisualShapeProperties.ShapeDrawingProperties.IsTextBox;
            }

            set
            {
                nonVisualShapeProperties.ShapeDrawingProperties.IsTextBox = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID that specifies the instance of the non-visual drawing reference.
        /// </summary>
		public string ID
		{
			get
			{
				// ID, Name, Description and IsHidden are delegated to the cNvPr part of the
				// non-visual properties.
				return nonVisualShapeProperties.DrawingProperties.ID;
			}
			set
			{
				nonVisualShapeProperties.DrawingProperties.ID = value;
			}
		}

        /// <summary>
        /// Gets or sets the name of the shape.
        /// </summary>
		public string Name
		{
			get
			{
				return nonVisualShapeProperties.DrawingProperties.Name;
			}
			set
			{
				nonVisualShapeProperties.DrawingProperties.Name = value;
			}
		}

        /// <summary>
        /// Gets or sets the description of the shape.
        /// </summary>
		public string Description
		{
			get
			{
				return nonVisualShapeProperties.DrawingProperties.Description;
			}
			set
			{
				nonVisualShapeProperties.DrawingProperties.Description = value;
			}
		}

        /// <summary>
        /// Gets or sets the indication if shape is hidden.
        /// </summary>
		public bool IsHidden
		{
			get
			{
				return nonVisualShapeProperties.DrawingProperties.Hidden;
			}
			set
			{
				nonVisualShapeProperties.DrawingProperties.Hidden = value;
			}
		}
    }

    /// <summary>
	/// Specifies the size of drawing object.
	/// </summary>
    public class ShapeExtent
    {
        private Unit cx;
        private Unit cy;

        /// <summary>
        /// Constructs a new ShapeExtent.
        /// </summary>
        public ShapeExtent()
        {

        }

        /// <summary>
        /// Constructs a new ShapeExtent.
        /// </summary>
        public ShapeExtent(Unit width, Unit height)
        {
            this.cx = width;
            this.cy = height;
        }

        /// <summary>
        /// Constructs a new ShapeExtent.
        /// </summary>
        public ShapeExtent(long width, long height)
        {
            // A long width or height is taken as English Metric Units.
            this.cx = new Unit(width, UnitType.EnglishMetricUnit);
            this.cy = new Unit(height, UnitType.EnglishMetricUnit);
        }

        internal ShapeExtent(XmlPartReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlPartReader reader)
        {
            string widthString = reader.Reader.GetAttribute("cx");
            string heightString = reader.Reader.GetAttribute("cy");

            // A missing or empty cx or cy leaves that dimension null, and ToString then omits its
            // attribute.
            if (widthString != null && widthString.Length > 0)
            {
                cx = new Unit(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                cy = new Unit(heightString);
            }

            // The element has no children to read; the loop only moves the reader to the closing
            // ext tag, or stops at once if the element is empty.
            while (!(reader.Reader.LocalName == "ext" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.Reader.LocalName == "ext" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies current object.
        /// </summary>
        /// <returns>A new copy of current object.</returns>
        public ShapeExtent Clone()
        {
            ShapeExtent clone = new ShapeExtent();

            if (cx != null)
            {
                clone.cx = cx.Clone();
            }

            if (cy != null)
            {
                clone.cy = cy.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override string ToString()
        {
            string val = "";

            if (cx != null)
            {
                // Both sizes are converted to English Metric Units on output, whatever unit they
                // were set in.
                val = val + " cx=\"" + cx.ToEnglishMetricUnit().ToString() + "\"";                            
            }

            if (cy != null)
            {
                val = val + " cy=\"" + cy.ToEnglishMetricUnit().ToString() + "\"";
            }
                       
            // Written with the xdr: prefix, matching the spreadsheetDrawing namespace it is
            // parsed from.
            return "<xdr:ext" + val + "/>";
        }

        /// <summary>
        /// Gets or sets the extents along the x axis.
        /// </summary>
        public Unit Width
        {
            get
            {
                return cx;
            }

            set
            {
                cx = value;
            }
        }

        /// <summary>
        /// Gets or sets the extents along the y axis.
        /// </summary>
        public Unit Height
        {
            get
            {
                return cy;
            }

            set
            {
                cy = value;
            }
        }   
    }

}
