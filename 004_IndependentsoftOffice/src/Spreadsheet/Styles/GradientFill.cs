/*
 * Holds a `gradientFill` element: its type, angle, edge positions and an ordered list of color
 * stops. Parse reads the attributes, then collects each `stop` child in document order until the
 * closing tag. ToString writes each set attribute and then the stops in list order. Clone copies
 * all stops.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class GradientFill
	{
		private IList<GradientStop> stops = new List<GradientStop>();
		/// <summary>
		/// -1 marks an unset value, and only values above -1 are written. For example, degree 90
		/// and left 0 are written, while -1 or anything lower is left out.
		/// </summary>
		private double bottom = -1;
		private double degree = -1;
		private double left = -1;
		private double right = -1;
		private double top = -1;
		/// <summary>
		/// GradientType.None means no `type` attribute was read, and ToString omits it.
		/// </summary>
		private GradientType type = GradientType.None;

		public GradientFill()
		{
		}

		internal GradientFill(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "gradientFill";

			string bottomTemp = reader.XmlReader.GetAttribute("bottom");
			string degreeTemp = reader.XmlReader.GetAttribute("degree");
			string leftTemp = reader.XmlReader.GetAttribute("left");
			string rightTemp = reader.XmlReader.GetAttribute("right");
			string topTemp = reader.XmlReader.GetAttribute("top");
			string typeTemp = reader.XmlReader.GetAttribute("type");



			if (bottomTemp != null && bottomTemp.Length > 0)
			{
				bottom = Double.Parse(bottomTemp, CultureInfo.InvariantCulture);
			}

			if (degreeTemp != null && degreeTemp.Length > 0)
			{
				degree = Double.Parse(degreeTemp, CultureInfo.InvariantCulture);
			}

			if (leftTemp != null && leftTemp.Length > 0)
			{
				left = Double.Parse(leftTemp, CultureInfo.InvariantCulture);
			}

			if (rightTemp != null && rightTemp.Length > 0)
			{
				right = Double.Parse(rightTemp, CultureInfo.InvariantCulture);
			}

			if (topTemp != null && topTemp.Length > 0)
			{
				top = Double.Parse(topTemp, CultureInfo.InvariantCulture);
			}

			if (typeTemp != null && typeTemp.Length > 0)
			{
				this.type = SpreadsheetEnumUtil.ParseGradientType(typeTemp);
			}

			// Stops are added in the order they appear, which is the order ToString writes them
			// back.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stop" && reader.XmlReader.NamespaceURI == Util.S)
				{
					GradientStop stop = new GradientStop(reader);
					stops.Add(stop);
				}

				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public GradientFill Clone()
		{
			GradientFill copy = new GradientFill();

			// Each stop is cloned, so the copy's list holds separate objects.
			foreach (GradientStop stop in stops)
			{
				copy.stops.Add(stop.Clone());
			}

			copy.bottom = this.bottom;
			copy.degree = this.degree;
			copy.left = this.left;
			copy.right = this.right;
			copy.top = this.top;
			copy.type = this.type;

			return copy;
		}

		public override string ToString()
		{
			string attributesXml = "";

			if (bottom > -1)
			{
				attributesXml += " bottom=\"" + bottom.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (degree > -1)
			{
				attributesXml += " degree=\"" + degree.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (left > -1)
			{
				attributesXml += " left=\"" + left.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (right > -1)
			{
				attributesXml += " right=\"" + right.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (top > -1)
			{
				attributesXml += " top=\"" + top.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			// The enum is turned back into its attribute text through the same helper used when
			// parsing.
			if (type != GradientType.None)
			{
				attributesXml += " type=\"" + SpreadsheetEnumUtil.ParseGradientType(type) + "\"";
			}

			string innerXml = "<gradientFill" + attributesXml + ">";

			foreach (GradientStop stop in stops)
			{
				innerXml += stop;
			}

			innerXml += "</gradientFill>"; ;

			return innerXml;
		}

		/// <summary>
		/// Exposes the live list. Adding to it changes what ToString writes.
		/// </summary>
		public IList<GradientStop> Stops
		{
			get
			{
				return stops;
			}
		}

		public double Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				bottom = value;
			}
		}

		public double Degree
		{
			get
			{
				return degree;
			}
			set
			{
				degree = value;
			}
		}

		public double Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		public double Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}

		public double Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}

		public GradientType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
}
