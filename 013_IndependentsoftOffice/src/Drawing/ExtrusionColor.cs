/*
 * Reads and writes a DrawingML extrusionClr element. The internal constructor walks the XML reader
 * and stores one color variant in the inherited colorChoice field. Clone copies that field, and
 * ToString writes it back with the a: prefix.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class ExtrusionColor : Color
	{
		public ExtrusionColor() : base()
		{
		}

		internal ExtrusionColor(OfficeXmlReader xmlReader)
		{
			this.ParseXML(xmlReader);
		}

		/// <summary>
		/// Expects the reader to be on the extrusionClr element. Only drawing-namespace start
		/// elements match, and if several color children appear, each overwrites colorChoice, so
		/// the last one wins.
		/// </summary>
		private void ParseXML(OfficeXmlReader xmlReader)
		{
			const string searchedElementName = "extrusionClr";
			while (true)
			{
				if (xmlReader.Reader.LocalName == "hslClr" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.colorChoice = new HslColor(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "prstClr" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.colorChoice = new PresetColor(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "schemeClr" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.colorChoice = new SchemeColor(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "scrgbClr" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.colorChoice = new RgbColor(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "srgbClr" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					// The srgbClr element is read into RgbHexColor, not RgbColor.
					this.colorChoice = new RgbHexColor(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "sysClr" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.colorChoice = new SystemColor(xmlReader);
				}

				// A self-closing extrusionClr has no end tag, so IsEmptyElement ends the loop at
				// once without assigning any color.
				if (xmlReader.Reader.LocalName == searchedElementName && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && (xmlReader.Reader.NodeType == XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement))
				{
					break;
				}

				// Reading comes after the exit check, so the loop stops with the reader still on
				// the closing extrusionClr node.
				xmlReader.Reader.Read();
			}
		}

		public ExtrusionColor Clone()
		{
			ExtrusionColor clone = new ExtrusionColor();

			if (this.colorChoice != null)
			{
				// Uses the variant's own Clone rather than sharing the reference; a null choice
				// stays null in the clone.
				clone.colorChoice = this.colorChoice.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			// With no color set, this yields an empty a:extrusionClr start and end tag pair.
			string value = "<a:extrusionClr>";

			if (this.colorChoice != null)
			{
				value += this.colorChoice.ToString();
			}

			value += "</a:extrusionClr>";

			return value;
		}
	}
}
