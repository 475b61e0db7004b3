using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a rectangle to clip to if the tile flip mode is one or either of DrawingMLs TileFlipMode Flip or Both.
	/// </summary>
	public class FillRectangle : RelativeRectangle
	{
		/// <summary>
		/// Initializes a new instance of the FillRectangle class.
		/// </summary>
		public FillRectangle()
		{
		}

		internal FillRectangle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the four offset attributes from the current start element, then advances the
		/// reader until it rests on this element's end tag, or on the element itself when it is
		/// empty, so the caller resumes after it.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElement = Constants.FillRectangle;

			string bottom = reader.reader.GetAttribute(Constants.Bottom);
			string left = reader.reader.GetAttribute(Constants.Left);
			string right = reader.reader.GetAttribute(Constants.Right);
			string top = reader.reader.GetAttribute(Constants.Top);


			// An absent or empty attribute leaves the offset at its inherited value; a non-numeric
			// value makes int.Parse throw.
			if (bottom != null && bottom.Length > 0)
			{
				BottomOffset = int.Parse(bottom);
			}

			if (left != null && left.Length > 0)
			{
				LeftOffset = int.Parse(left);
			}

			if (right != null && right.Length > 0)
			{
				RightOffset = int.Parse(right);
			}

			if (top != null && top.Length > 0)
			{
				TopOffset = int.Parse(top);
			}

			do
			{
				// An empty element has no end tag, so IsEmptyElement must also end the loop or
				// reading would run past it.
				if (reader.reader.LocalName == endElement && reader.reader.NamespaceURI == Constants.ns_a && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}

				reader.reader.Read();
			}while (true);
		}

		/// <summary>
		/// Returns a deep copy of this FillRectangle.
		/// </summary>
		/// <returns>Returns a deep copy of this FillRectangle.</returns>
		public FillRectangle Clone()
		{
			// All four offsets are plain ints, so copying them field by field gives a fully
			// independent copy.
			FillRectangle fillRectangle = new FillRectangle();
			fillRectangle.BottomOffset = BottomOffset;
			fillRectangle.LeftOffset = LeftOffset;
			fillRectangle.RightOffset = RightOffset;
			fillRectangle.TopOffset = TopOffset;

			return fillRectangle;
		}

		internal override RelativeRectangle CloneInternal()
		{
			return Clone();
		}

		/// <summary>
		/// Returns string that represents the Xml element.
		/// </summary>
		/// <returns>Returns  a string that represents the Xml element.</returns>
		public override string ToString()
		{
			string attributes = "";

			// int.MinValue acts as the unset marker, so an offset equal to it is never written and
			// any other value, including zero, is.
			if (LeftOffset > int.MinValue)
			{
				attributes = attributes + Constants.Left + "=\"" + LeftOffset.ToString() + "\" ";
			}

			if (TopOffset > int.MinValue)
			{
				attributes = attributes + Constants.Top + "=\"" + TopOffset.ToString() + "\" ";
			}

			if (RightOffset > int.MinValue)
			{
				attributes = attributes + Constants.Right + "=\"" + RightOffset.ToString() + "\" ";
			}

			if (BottomOffset > int.MinValue)
			{
				attributes = attributes + Constants.Bottom + "=\"" + BottomOffset.ToString() + "\" ";
			}

			// The attribute string keeps a trailing space, e.g. l="0" t="5" gives <a:fillRect
			// l="0" t="5" />.
			return "<a:fillRect " + attributes + "/>";
		}

	}
}
