/*
 * Reads and writes a rotation centre point whose x and y come from Point and are stored in
 * attributes as integer thousandths. Parse turns "250000" into 250.0 and ToString turns it back
 * into "250000".
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class RotationCenter : Point
	{
		public RotationCenter()
		{

		}

		internal RotationCenter(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string str3 = reader.XmlReader.GetAttribute("x");
			string str2 = reader.XmlReader.GetAttribute("y");
			if ((str3 != null) && (str3.Length > 0))
			{
				double num = int.Parse(str3);
				this.x = num / 1000.0;
			}
			if ((str2 != null) && (str2.Length > 0))
			{
				double num2 = int.Parse(str2);
				this.y = num2 / 1000.0;
			}
			// Ends on the rCtr end tag or self-closing rCtr element in the Drawing namespace.
			while(!(reader.XmlReader.LocalName == "rCtr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public RotationCenter Clone()
		{
			return new RotationCenter
			{
				x = this.x,
				y = this.y
			};
		}

		public override string ToString()
		{
			string str = "";
			// Only values above -1.0 are written, so a coordinate of -1.0 or lower produces no
			// attribute.
			if (this.x > -1.0)
			{
				int num = (int)(this.x * 1000.0);
				str = str + " x=\"" + num.ToString() + "\"";
			}
			if (this.y > -1.0)
			{
				int num2 = (int)(this.y * 1000.0);
				str = str + " y=\"" + num2.ToString() + "\"";
			}
			return ("<RotationCenter" + str + " />");
		}
	}
}
