using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Specifies the position of a drawing element in a DrawingML file.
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
	public class Position : Point2D
	{
		/// <summary>
		/// Initializes a new instance of the Position class.
		/// </summary>
		public Position()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Position class.
		/// </summary>
		/// <param name="x">A Unit structure that defines the x coordinate position.</param>
		/// <param name="y">A Unit structure that defines the y coordinate position.</param>
		public Position(Unit x, Unit y)
		{
			this.X = x;
			this.Y = y;
		}

		/// <summary>
		/// Initializes a new instance of the Position class.
		/// </summary>
		/// <param name="x">An integer that defines the x coordinate position.</param>
		/// <param name="y">An integer that defines the y coordinate position.</param>
		public Position(long x, long y)
		{
			// The long values are taken as English Metric Units, so new Position(3000000, 3000000)
			// places the anchor 3000000 EMU from each origin.
			this.X = new Unit(x, UnitType.EnglishMetricUnit);
			this.Y = new Unit(y, UnitType.EnglishMetricUnit);
		}

		internal Position(FileReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Expects the reader to be on the xdr:pos element. An x or y attribute that is missing or
		/// empty leaves that coordinate null.
		/// </summary>
		private void Read(FileReader reader)
		{
			string nodeName = "xdr:pos";

			string x = reader.XmlReader.GetAttribute("x");
			string y = reader.XmlReader.GetAttribute("y");

			if (!string.IsNullOrEmpty(x))
			{
				this.X = new Unit(x);
			}

			if (!string.IsNullOrEmpty(y))
			{
				this.Y = new Unit(y);
			}

			// Advances until the reader is on the closing xdr:pos tag or on a self-closing
			// xdr:pos. The reader is left on that node so the caller's next Read moves past it.
			while (!(((reader.XmlReader.LocalName == nodeName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of this Position instance.
		/// </summary>
		/// <returns>A copy of this Position instance.</returns>
		public Position Clone()
		{
			Position position = new Position();

			if (this.X != null)
			{
				position.X = X.Clone();
			}

			if (this.Y != null)
			{
				position.Y = Y.Clone();
			}

			return position;
		}

		/// <summary>
		/// Lets Point2D callers get a typed Position copy through the base class.
		/// </summary>
		internal override Point2D CloneOverride()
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

			if (this.X != null)
			{
				result += "x=\"" + this.X.ToEnglishMetricUnit() + "\" ";
			}

			if (this.Y != null)
			{
				result += "y=\"" + this.Y.ToEnglishMetricUnit() + "\" ";
			}

			return "<xdr:pos " + result + "/>";
		}
	}
}
