/*
 * Reads the four edge offsets of a source rectangle from the t, l, b and r attributes and writes
 * them back as a self-closing "<a:srcRect/>" element, with the offsets stored in the
 * RelativeRectangle base class.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents source rectangle. This element defines part of an image source bitmap that will be mapped to the destination bounding box.
    /// </summary> 
	public class SourceRectangle : RelativeRectangle
	{
		public SourceRectangle()
		{
		}

		internal SourceRectangle(XmlDescendantsReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlDescendantsReader reader)
		{
			string nodeName = "srcRect";
											
			// Attributes are read first, while the reader still sits on the element itself.
			string top = reader.xmlReader.GetAttribute("t");
			string left = reader.xmlReader.GetAttribute("l");
			string bottom = reader.xmlReader.GetAttribute("b");
			string right = reader.xmlReader.GetAttribute("r");

			// An absent or empty attribute leaves its offset as it was; otherwise int.Parse sets
			// it, for example t="25000" gives TopOffset 25000. Text that is not an integer, or
			// lies outside the Int32 range, makes int.Parse throw.
			if (top != null && top.Length > 0) 
			{
			    TopOffset = int.Parse(top);
			}
			
			if (left != null && left.Length > 0) 
			{
			    LeftOffset = int.Parse(left);
			}
			
			if (bottom != null && bottom.Length > 0) 
			{
			    BottomOffset = int.Parse(bottom);
			}
			
			if (right != null && right.Length > 0) 
			{
			    RightOffset = int.Parse(right);
			}

			// No child nodes are read; the loop only skips forward to the srcRect end tag, or
			// stops at once on a self-closing element.
			while (!(reader.xmlReader.LocalName == nodeName && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
				|| (reader.xmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.xmlReader.IsEmptyElement)) 
			{
				reader.xmlReader.Read();
			}
		}

		public SourceRectangle Clone()
		{
			SourceRectangle sourceRectangle = new SourceRectangle();
			
			sourceRectangle.BottomOffset = BottomOffset;
			sourceRectangle.LeftOffset = LeftOffset;
			sourceRectangle.RightOffset = RightOffset;
			sourceRectangle.TopOffset = TopOffset;
							
			return sourceRectangle;
		}

        /// <summary>
        /// Lets code holding a RelativeRectangle copy it as a SourceRectangle.
        /// </summary>
        internal override RelativeRectangle CloneRectangle()
        {
            return Clone();
        }

		/// <summary>
		/// Offsets equal to int.MinValue are left out, and the rest are written in the order l, t,
		/// r, b. For example, TopOffset 5000 and LeftOffset 0 with the others at int.MinValue give
		/// &lt;a:srcRect l="0" t="5000"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string content = "";

			if (LeftOffset != int.MinValue) 
			{
				content += " l=\"" + LeftOffset.ToString() + "\"";
			}

			if (TopOffset != int.MinValue) 
			{
				content += " t=\"" + TopOffset.ToString() + "\"";
			}

			if (RightOffset != int.MinValue) 
			{
				content += " r=\"" + RightOffset.ToString() + "\"";
			}
			
			if (BottomOffset != int.MinValue) 
			{
				content += " b=\"" + BottomOffset.ToString() + "\"";
			}

			return "<a:srcRect" + content + "/>";
		}
	}
}
