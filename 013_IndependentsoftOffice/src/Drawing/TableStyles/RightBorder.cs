/*
 * Reads, copies and writes a table style's right border as an "a:right" element, using the ln and
 * lnRef fields inherited from Border. The reader constructor parses until the closing or
 * self-closing right tag. Clone copies the non-null parts through their own Clone.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public class RightBorder : Border
	{
		public RightBorder()
		{
		}

		internal RightBorder(OpenXmlReader reader)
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

				if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public RightBorder Clone()
		{
			RightBorder newBorder = new RightBorder();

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
			// The outline goes out before the line reference, and null parts are omitted. An empty
			// border still produces the opening and closing right tags.
			string str = "<a:right>";

			if (ln != null)
			{
				str += ln.ToString();
			}

			if (lnRef != null)
			{
				str += lnRef.ToString();
			}

			str += "</a:right>";

			return str;
		}
	}
}
