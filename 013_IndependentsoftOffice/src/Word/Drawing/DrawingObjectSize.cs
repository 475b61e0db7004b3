using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	/// Specifies a single size of a DrawingML drawing object.
	/// </summary>
	public class DrawingObjectSize
	{
		private Unit cx;
		private Unit cy;

		/// <summary>
		/// Constructs a new DrawingObjectSize.
		/// </summary>
		public DrawingObjectSize()
		{
		}

		/// <summary>
		/// Constructs a new DrawingObjectSize.
		/// </summary>
		/// <param name="width">Specifies the width of the drawing object.</param>
		/// <param name="height">Specifies the height of the drawing object.</param>
		public DrawingObjectSize(Unit width, Unit height)
		{
			cx = width;
			cy = height;
		}

		/// <summary>
		/// Constructs a new DrawingObjectSize.
		/// </summary>
		/// <param name="width">Specifies the width of the drawing object.</param>
		/// <param name="height">Specifies the height of the drawing object.</param>
		public DrawingObjectSize(long width, long height)
		{
			// Raw long values are taken as English Metric Units, the unit ToString writes back.
			cx = new Unit(width, UnitType.EnglishMetricUnit);
			cy = new Unit(height, UnitType.EnglishMetricUnit);
		}

		internal DrawingObjectSize(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = reader.XmlReader.GetAttribute("cx");
			string val = reader.XmlReader.GetAttribute("cy");

			// An absent or empty attribute leaves the dimension null, and ToString then omits it
			// instead of writing an empty value.
			if (name != null && name.Length > 0)
			{
				cx = new Unit(name);
			}

			if (val != null && val.Length > 0)
			{
				cy = new Unit(val);
			}

			// Advances the shared reader until it stands on this extent's end tag, or on the
			// extent itself when it is self-closing, so the caller resumes after the element. If
			// neither is ever reached the loop does not stop on its own.
			while (!((reader.XmlReader.LocalName == "extent") && (reader.XmlReader.NamespaceURI == Namespace.WP) && (reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "extent") && (reader.XmlReader.NamespaceURI == Namespace.WP) && reader.XmlReader.IsEmptyElement))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of DrawingObjectSize.
		/// </summary>
		/// <returns>A copy of DrawingObjectSize.</returns>
		public DrawingObjectSize Clone()
		{
			DrawingObjectSize size = new DrawingObjectSize();

			// A null dimension stays null in the copy, and each one present is cloned so the copy
			// shares no Unit with this instance.
			if (cy != null)
			{
				size.cy = cy.Clone();
			}

			if (cx != null)
			{
				size.cx = cx.Clone();
			}

			return size;
		}

		/// <summary>
		/// Returns the XML representation of the current DrawingObjectSize.
		/// </summary>
		/// <returns>XML representation of the current DrawingObjectSize</returns>
		public override string ToString()
		{
			string outerXml = "";

			if (cx != null)
			{
				// Whatever unit a value was set in, it is written converted to English Metric
				// Units.
				outerXml += " cx=\"" + cx.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (cy != null)
			{
				outerXml += " cy=\"" + cy.ToEnglishMetricUnit().ToString() + "\"";
			}

			return "<wp:extent" + outerXml + " />";
		}

		///<summary>
		/// Gets or sets the width of the drawing object.
		///</summary>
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

		///<summary>
		/// Gets or sets the height of the drawing object.
		///</summary>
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
