/*
 * Models srcRect, a RelativeRectangle whose four offsets come from the b, l, r and t attributes.
 * Parse converts each present attribute with int.Parse and then moves to the element's end.
 * ToString writes the offsets back in the order l, t, r, b, and the two Clone methods copy all
 * four.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class SourceRectangle : RelativeRectangle
	{
		
		public SourceRectangle()
		{
		}

		internal SourceRectangle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "srcRect";
			string attributeB = reader.XmlReader.GetAttribute("b");
			string attributeL =	reader.XmlReader.GetAttribute("l");
			string attributeR = reader.XmlReader.GetAttribute("r");
			string attributeT = reader.XmlReader.GetAttribute("t");

		// Missing or empty attributes leave the offset as it was. A non-numeric value makes
		// int.Parse throw a FormatException, and a value beyond the int range throws an
		// OverflowException.
		if(attributeB != null && attributeB.Length > 0)
		{
			BottomOffset = int.Parse(attributeB);
		}
		if(attributeL != null && attributeL.Length > 0)
		{
			LeftOffset = int.Parse(attributeL);
		}
		if(attributeR != null && attributeR.Length > 0)
		{
			RightOffset = int.Parse(attributeR);
		}
		if(attributeT != null && attributeT.Length > 0)
		{
			TopOffset = int.Parse(attributeT);
		}
			
			while(!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// new hides the base Clone, so callers holding a SourceRectangle get the typed copy.
		/// Base-typed callers reach it through CloneRelativeRectangle.
		/// </summary>
		public new SourceRectangle Clone()
		{
			return new SourceRectangle
			{
				BottomOffset = this.BottomOffset,
				LeftOffset = this.LeftOffset,
				RightOffset = this.RightOffset,
				TopOffset = this.TopOffset
			};
		}

		internal override RelativeRectangle CloneRelativeRectangle()
		{
			return Clone();
		}

		public override string ToString()
		{
            string str = "";

            // An offset of int.MinValue is left out of the output. Any other value, 0 included, is
            // written; for example, LeftOffset 25000 gives l="25000".
            if (LeftOffset > int.MinValue)
            {
                str = str + " l=\"" + LeftOffset.ToString() + "\"";
            }

            if (TopOffset > int.MinValue)
            {
                str = str + " t=\"" + TopOffset.ToString() + "\"";
            }

            if (RightOffset > int.MinValue)
            {
                str = str + " r=\"" + RightOffset.ToString() + "\"";
            }

            if (BottomOffset > int.MinValue)
            {
                str = str + " b=\"" + BottomOffset.ToString() + "\"";
            }

            str = "<a:srcRect" + str + "/>";

			return str;
		}
	}
}
