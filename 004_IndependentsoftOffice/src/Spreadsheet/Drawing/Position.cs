using System.Xml;
using System.Xml.Schema;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Specifies an absolute position.
	/// </summary>
	public class Position : Point2D
    {
 		/// <summary>
		/// Initializes a new instance of the <see cref="Position" /> class.
		/// </summary>
		public Position()
		{
		}
 
		/// <summary>
		/// Initializes a new instance of the <see cref="Position" /> class with the specified x and y coordinate.
		/// <param name="x">X coordinate, default unit is a pixel.</param>
		/// <param name="y">Y coordinate, default unit is a pixel.</param>  
		/// </summary>
		public Position(Unit x, Unit y)
		{
			X = x;
			Y = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Position" /> class with the specified x and y coordinate.
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param> 
        /// </summary>
        public Position(long x, long y)
        {
            // The long overload takes raw English Metric Units, unlike the Unit overload whose doc
            // gives pixels as the default. For example, new Position(914400, 0) is passed through
            // as 914400 EMU.
            X = new Unit((double)x, UnitType.EnglishMetricUnit);
            Y = new Unit((double)y, UnitType.EnglishMetricUnit);
        }

        internal Position(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only the x and y attributes carry data; the loop merely moves the reader to the end of
        /// the pos element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "pos";

            string xValue = reader.XmlReader.GetAttribute("x");
            string yValue = reader.XmlReader.GetAttribute("y");

            if (xValue != null && xValue.Length > 0)
            {
                // A missing or empty attribute leaves that coordinate null, and ToString then
                // leaves it out.
                X = new Unit(xValue);
            }

            if (yValue != null && yValue.Length > 0)
            {
                Y = new Unit(yValue);
            }

            while (true)
            {
                // Usually matches at once, because pos is normally written as an empty element.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Creates identical copy of the Position object.
		/// </summary>
		/// <returns>New Position object</returns>
		public Position Clone()
		{
			Position copy = new Position();

			if(X != null)
			{
				copy.X = X.Clone();
			}

			if(Y != null)
			{
				copy.Y = Y.Clone();
            }

            return copy;
		}

        /// <summary>
        /// Lets code that holds a Point2D get a Position copy through the base type.
        /// </summary>
        internal override Point2D ClonePoint2D()
        {
            return Clone();
        }

        /// <summary>
        /// Returns position element as string.
        /// </summary>
        /// <returns>Position element as string</returns>
        public override string ToString()
        {
            string xlsx = "";

            if (X != null)
            {
                // Coordinates are always written in EMU whatever unit they were created with.
                xlsx += " x=\"" + X.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (Y != null)
            {
                xlsx += " y=\"" + Y.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<xdr:pos" + xlsx + "/>";
        }
    }
}
