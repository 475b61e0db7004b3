/*
 * Holds one shape guide (`a:gd`): a name and a formula read from attributes and written back as a
 * self-closing element, with both values XML-encoded.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class ShapeGuide
	{
		private string formula;
		private string name;

		public ShapeGuide()
		{

		}

		internal ShapeGuide(PeekableXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(PeekableXmlReader reader)
		{
			// Values are kept exactly as read. An absent attribute gives null, and an empty one
			// stays "" and is written back as an empty attribute.
			string formulaValue = reader.XmlReader.GetAttribute("fmla");
			formula = formulaValue;

			string nameValue = reader.XmlReader.GetAttribute("name");
			name = nameValue;

			while (true)
			{
				// The element's content is ignored. The loop only moves the reader to the gd end
				// tag, or stops at once on a self-closing gd.
				if (reader.XmlReader.LocalName == "gd" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ShapeGuide Clone()
		{
			ShapeGuide copy = new ShapeGuide();
			copy.formula = formula;
			copy.name = name;

			return copy;
		}

		public override string ToString()
		{
			string xml = "";
			if (name != null)
			{
				// The name is written before fmla, and a null value omits its attribute.
				xml += " name=" + "\"" + StringUtil.Encode(name) + "\"";
			}
			if (formula != null)
			{
				xml = xml + " fmla=" + "\"" + StringUtil.Encode(formula) + "\"";
			}
			return "<a:gd" + xml + "/>";
		}
		
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Formula
		{
			get
			{
				return formula;
			}
			set
			{
				formula = value;
			}
		}

	}
}
