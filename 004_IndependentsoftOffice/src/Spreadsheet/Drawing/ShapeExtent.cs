using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Specifies the shape size.
    /// </summary>
    public class ShapeExtent
	{
        /// <summary>
        /// A null width or height is left out when written, and stays null when cloned.
        /// </summary>
        private Unit width;
        private Unit height;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeExtent" /> class.
        /// </summary>
        public ShapeExtent()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ShapeExtent" /> class with the specified width and height.
		/// <param name="width">Width, default unit is a pixel.</param>
		/// <param name="height">Height, default unit is a pixel.</param>  
		/// </summary>
		public ShapeExtent(Unit width, Unit height)
		{
			this.width = width;
			this.height = height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeExtent" /> class with the specified width and height.
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param> 
        /// </summary>
        public ShapeExtent(long width, long height)
        {
            // The long overload takes raw English Metric Units, unlike the Unit overload whose doc
            // gives pixels as the default. For example, new ShapeExtent(914400, 457200) gives
            // 914400 by 457200 EMU.
            this.width = new Unit((double)width, UnitType.EnglishMetricUnit);
            this.height = new Unit((double)height, UnitType.EnglishMetricUnit);
        }

        internal ShapeExtent(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only cx and cy carry data; the loop just moves the reader to the end of ext.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "ext";

            string cxValue = reader.XmlReader.GetAttribute("cx");
            string cyValue = reader.XmlReader.GetAttribute("cy");

            if (cxValue != null && cxValue.Length > 0)
            {
                // A missing or empty attribute leaves that dimension null, and it is then not
                // written.
                width = new Unit(cxValue);
            }

            if (cyValue != null && cyValue.Length > 0)
            {
                height = new Unit(cyValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Creates identical copy of the ShapeExtent object.
		/// </summary>
		/// <returns>New ShapeExtent object</returns>
		public ShapeExtent Clone()
		{
			ShapeExtent copy = new ShapeExtent();

			if(height != null)
			{
				copy.height = height.Clone();
			}

			if(width != null)
			{
				copy.width = width.Clone();
            }

            return copy;
		}

        /// <summary>
        /// Returns shape extent element as string.
        /// </summary>
        /// <returns>Shape extent element as string</returns>
        public override string ToString()
        {
            string shapeExtentXml = "";

            if(width != null)
            {
                // Sizes are always written in EMU whatever unit they were created with.
                shapeExtentXml += " cx=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (height != null)
            {
                shapeExtentXml += " cy=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<xdr:ext" + shapeExtentXml + "/>";
        }

        /// <summary>
        /// Gets or sets width.
        /// </summary>
        public Unit Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Gets or sets height.
        /// </summary>
        public Unit Height
        {
            get { return height; }
            set { height = value; }
        }
    }
}
