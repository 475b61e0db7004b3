/*
 * Reads, copies and writes a table style's left border as an "a:left" element, filling the ln
 * outline and lnRef line reference fields inherited from Border. Parse steps the reader until the
 * closing or self-closing left tag. Clone copies each non-null part through its own Clone.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class LeftBorder : Border
	{
		public LeftBorder()
		{
		}

		internal LeftBorder(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					ln = new Outline(reader);
				}
				else if (reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					lnRef = new LineReference(reader);
				}

				if (reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public LeftBorder Clone()
		{
			LeftBorder newBorder = new LeftBorder();

			if (ln != null)
			{
				newBorder.ln = ln.Clone();
			}

			if (lnRef != null)
			{
				newBorder.lnRef = lnRef.Clone();
			}

			return newBorder;
		}

		public override string ToString()
		{
			// The outline is written before the line reference, and absent parts are skipped. A
			// border with neither part yields "<a:left></a:left>".
			string str = "<a:left>";

			if (ln != null)
			{
				str += ln.ToString();
			}

			if (lnRef != null)
			{
				str += lnRef.ToString();
			}

			str += "</a:left>";

			return str;
		}
	}
}
