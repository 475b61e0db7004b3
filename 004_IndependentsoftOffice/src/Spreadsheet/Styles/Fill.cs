/*
 * Holds a `fill` element that may contain a gradient fill, a pattern fill or both. Parse reads
 * whichever children appear until the closing `fill`. Clone copies each one that is present, and
 * ToString writes them back.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class Fill
	{
		private GradientFill gradient;
		private PatternFill pattern;

		public Fill()
		{
		}

		internal Fill(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "fill";



			// When a child appears more than once, the last one read replaces the earlier one.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "gradientFill" && reader.XmlReader.NamespaceURI == Util.S)
				{
					gradient = new GradientFill(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "patternFill" && reader.XmlReader.NamespaceURI == Util.S)
				{
					pattern = new PatternFill(reader);
				}

				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public Fill Clone()
		{
			Fill copy = new Fill();

			if (gradient != null)
			{
				copy.gradient = gradient.Clone();
			}

			if (pattern != null)
			{
				copy.pattern = pattern.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			string innerXml = "<fill>";

			// The gradient is written before the pattern. When both are set, both go into one
			// `fill` element.
			if (gradient != null)
			{
				innerXml += gradient;
			}

			if (pattern != null)
			{
				innerXml += pattern;
			}

			innerXml += "</fill>";

			return innerXml;
		}

		public GradientFill Gradient
		{
			get
			{
				return gradient;
			}
			set
			{
				gradient = value;
			}
		}

		public PatternFill Pattern
		{
			get
			{
				return pattern;
			}
			set
			{
				pattern = value;
			}
		}
	}
}
