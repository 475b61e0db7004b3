/*
 * Reads and writes the bottom side of a table cell border. Parse fills the Outline and
 * LineReference fields inherited from Border directly from the ln and lnRef children. Clone
 * deep-copies whichever of these is set, and ToString emits them in that order.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class BottomBorder : Border
	{
		public BottomBorder()
		{
		}

		internal BottomBorder(SourceReader reader)
		{
			Parse( reader);
		}

		private void Parse(SourceReader reader)
		{
			while (true)
			{
				// The start-tag check comes first here, so the Read below passes over ln and lnRef
				// end tags.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					outline = new Outline(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					lineReference = new LineReference(reader);
				}
				else if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.Drawing)
				{
					// The loop ends at the bottom end tag or on a self-closing bottom element; a
					// non-empty start tag falls through.
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public BottomBorder Clone()
		{
			BottomBorder bottomBorder = new BottomBorder();

			if (outline != null)
			{
				bottomBorder.outline = outline.Clone();
			}

			if (lineReference != null)
			{
				bottomBorder.lineReference = lineReference.Clone();
			}

			return bottomBorder;
		}

		public override string ToString()
		{
			// An instance with neither child set yields "<a:bottom></a:bottom>".
			string xml = "<a:bottom>";

			if (outline != null)
			{
				xml += outline.ToString();
			}

			if (lineReference != null)
			{
				xml += lineReference.ToString();
			}

			xml += "</a:bottom>";

			return xml;
		}
	}
}
