/*
 * Represents one gradient stop in an ODF document. It reads the svg-compatible offset, stop-color
 * and stop-opacity attributes from a reader positioned on a stop element in the drawing namespace,
 * and writes them back as a self-closing svg:stop string. Unset values stay null, or
 * double.MinValue for opacity, and are left out of that output.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
	public class SvgStop
	{
		private Size offset;
		private string color;
		private double opacity = double.MinValue;

		public SvgStop()
		{
		}

		internal SvgStop(CustomXmlReader b)
		{
			Parse(b);
		}

		private void Parse(CustomXmlReader b)
		{
			string offsetString = b.XmlReader.GetAttribute("offset", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string color = b.XmlReader.GetAttribute("stop-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string opacityString = b.XmlReader.GetAttribute("stop-opacity", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

			if (offsetString != null && offsetString.Length > 0)
			{
				offset = new Size(offsetString);
			}

			if (color != null && color.Length > 0)
			{
				this.color = color;
			}

			if (opacityString != null && opacityString.Length > 0)
			{
				// Invariant culture makes "0.5" parse the same under any locale; a malformed value
				// makes Double.Parse throw.
				opacity = Double.Parse(opacityString, CultureInfo.InvariantCulture);
			}

			// Advances the reader to the end tag of this stop, or stays on the element itself when
			// it is self-closing, skipping any content inside it.
			while (!(b.XmlReader.LocalName == "stop" && b.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0"
			         && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement)))
			{
				b.XmlReader.Read();
			}
		}

		public SvgStop Clone()
		{
			SvgStop clone = new SvgStop();

			// The offset is cloned only when set; color and opacity are assigned directly.
			if (offset != null)
			{
				clone.offset = offset.Clone();
			}

			clone.color = color;
			clone.opacity = opacity;

			return clone;
		}

		public override string ToString()
		{
			string attributes = "";

			if (offset != null)
			{
				attributes += " svg:offset=\"" + offset.ToString() + "\"";
			}

			if (color != null)
			{
				attributes += " svg:stop-color=\"" + Conversion.ToXmlString(color) + "\"";
			}

			if (opacity > double.MinValue)
			{
				attributes += " svg:stop-opacity=\"" + opacity.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<svg:stop" + attributes + " />";
		}

		public Size Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public string Color
		{
			get { return color; }
			set { color = value; }
		}

		public double Opacity
		{
			get { return opacity; }
			set { opacity = value; }
		}
	}
}
