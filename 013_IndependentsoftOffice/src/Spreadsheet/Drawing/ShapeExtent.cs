using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Specifies the ShapeExtent structure stores the width and height of a shape. 
	/// </summary>
	/// <example>
	/// The following example adds a shape to a worksheet.
	/// <code>
	/// using System;
	/// using System.IO;
	/// using Independentsoft.Office;
	/// using Independentsoft.Office.Spreadsheet;
	/// using Independentsoft.Office.Spreadsheet.Drawing;
	/// 
	/// class Program
	/// {
	///     static void Main(string[] args)
	///     {
	///         Worksheet sheet = new Worksheet();
	/// 
	///         Shape shape1 = new Shape();
	///         shape1.ShapeProperties.Extent = new ShapeExtent(2000000, 1000000);
	///         shape1.ShapeProperties.PresetGeometry = new Independentsoft.Office.Drawing.PresetGeometry(Independentsoft.Office.Drawing.ShapeType.Rectangle);
	///         shape1.ShapeProperties.PresetGeometry.AdjustValues.Add(new ShapeAdjustValue("adj", 16666));
	///         shape1.ShapeProperties.Solidfill = new Independentsoft.Office.Drawing.Solidfill(Independentsoft.Office.Drawing.ColorType.RGB, "9900CC");
	///         Outline outline1 = new Outline();
	///         outline1.Cap = Independentsoft.Office.Drawing.TextCap.Square;
	///         outline1.CompoundType = Independentsoft.Office.Drawing.TextCompoundLine.Single;
	///         outline1.Width = new Unit(2.5, UnitType.Point);
	///         outline1.Solidfill = new Independentsoft.Office.Drawing.Solidfill(Independentsoft.Office.Drawing.ColorType.RGB, "993300");
	///         outline1.PenAlignment = Independentsoft.Office.Drawing.PenAlignment.Center;
	///         outline1.PresetDash = new Independentsoft.Office.Drawing.PresetDash(Independentsoft.Office.Drawing.PresetLineDashValues.SquareDot);
	///         outline1.LineJoinMiter = new Independentsoft.Office.Drawing.LineJoinMiter();
	///         shape1.ShapeProperties.Outline = outline1;
	/// 
	///         ShapeTextBody shapeTextBody1 = new ShapeTextBody();
	///         shapeTextBody1.BodyProperties = new ShapeBodyProperties();
	///         shapeTextBody1.ParagraphList.Add(new ShapeTextParagraph());
	///         RegularTextRun regularTextRun1 = new RegularTextRun("Simple text");
	///         regularTextRun1.Color = new Independentsoft.Office.Drawing.Solidfill(Independentsoft.Office.Drawing.ColorType.RGB, "FFFFFF");
	///         shapeTextBody1.ParagraphList[0].RegularTextRunList.Add(regularTextRun1);
	///         shape1.TextBody = shapeTextBody1;        
	///
	///         FiguredAnchorContainer anchorContainer = new FiguredAnchorContainer(new Position(3000000, 3000000), shape1);
	///         sheet.DrawingList.Add(new Drawing(anchorContainer));
	///         
	///         Workbook workbook = new Workbook();
	///         workbook.Sheets.Add(sheet);
	///         MemoryStream outputStream = new MemoryStream();
	///         workbook.Write(outputStream);
	/// 
	///         FileStream fs = new FileStream("add_shape.xlsx", FileMode.Create, FileAccess.Write);
	///         byte[] bytes = outputStream.ToArray();
	///         fs.Write(bytes, 0, bytes.Length);
	///         fs.Close();
	///     }
	/// }
	/// </code>
	/// </example>
	public class ShapeExtent
	{
		private Unit width;
		private Unit height;

		public ShapeExtent()
		{
		}

		public ShapeExtent(Unit width, Unit height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// The long values are taken as EMU, so ShapeExtent(2000000, 1000000) is 2000000 EMU wide
		/// and 1000000 EMU high.
		/// </summary>
		public ShapeExtent(long width, long height)
		{
			this.width = new Unit(width, UnitType.EnglishMetricUnit);
			this.height = new Unit(height, UnitType.EnglishMetricUnit);
		}

		internal ShapeExtent(FileReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Expects the reader to be on xdr:ext. A cx or cy attribute that is missing or empty
		/// leaves that dimension null.
		/// </summary>
		private void Read(FileReader reader)
		{
			string nodeName = "ext";

			string width = reader.XmlReader.GetAttribute("cx");
			string height = reader.XmlReader.GetAttribute("cy");

			if (!string.IsNullOrEmpty(width))
			{
				this.width = new Unit(width);
			}

			if (!string.IsNullOrEmpty(height))
			{
				this.height = new Unit(height);
			}

			// Stops on the closing xdr:ext tag or a self-closing xdr:ext, leaving the caller on
			// that node.
			while (!(((reader.XmlReader.LocalName == nodeName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of this ShapeExtent instance.
		/// </summary>
		/// <returns>A copy of this ShapeExtent instance.</returns>
		public ShapeExtent Clone()
		{
			ShapeExtent shapeExtent = new ShapeExtent();

			if (this.height != null)
			{
				shapeExtent.height = this.height.Clone();
			}

			if (this.width != null)
			{
				shapeExtent.width = this.width.Clone();
			}

			return shapeExtent;
		}

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>A string that represents this object.</returns>
		public override string ToString()
		{
			string result = "";

			if (this.width != null)
			{
				result += "cx=\"" + this.width.ToEnglishMetricUnit() + "\" ";
			}

			if (this.height != null)
			{
				result += "cy=\"" + this.height.ToEnglishMetricUnit() + "\" ";
			}

			return "<xdr:ext " + result + "/>";
		}

		/// <summary>
		/// Gets or sets a Unit structure that specifies the width of a shape.
		/// </summary>
		public Unit Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>
		/// Gets or sets a Unit structure that specifies the height of a shape.
		/// </summary>
		public Unit Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}
	}
}
