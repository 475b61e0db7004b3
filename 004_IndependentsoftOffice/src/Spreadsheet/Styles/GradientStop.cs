/*
 * Holds one `stop` of a gradient: a position and a color. Parse reads the position attribute and
 * an optional `color` child until the closing `stop`. ToString writes the position only if it was
 * set, followed by the color.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class GradientStop
	{
		private DataBarColor color;
		/// <summary>
		/// -1 marks no position, and ToString writes the attribute only for values above -1, so a
		/// position of 0 is kept.
		/// </summary>
		private double position = -1;

		public GradientStop()
		{
		}

		internal GradientStop(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "stop";

			string positionTemp = reader.XmlReader.GetAttribute("position");

			if (positionTemp != null && positionTemp.Length > 0)
			{
				position = Double.Parse(positionTemp, CultureInfo.InvariantCulture);
			}

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// A later `color` child replaces an earlier one. Only one color is kept per
					// stop.
					color = new DataBarColor(reader);
				}

				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public GradientStop Clone()
		{
			GradientStop copy = new GradientStop();

			if (color != null)
			{
				copy.color = color.Clone();
			}

			copy.position = this.position;

			return copy;
		}

		public override string ToString()
		{
			string attributesXml = "";

			if (position > -1)
			{
				attributesXml += " position=\"" + position.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			// Always written with separate start and end tags, even when there is no color.
			string innerXml = "<stop" + attributesXml + ">";

			if (color != null)
			{
				innerXml += color;
			}

			innerXml += "</stop>"; ;

			return innerXml;
		}

		public DataBarColor Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		public double Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}
	}
}
