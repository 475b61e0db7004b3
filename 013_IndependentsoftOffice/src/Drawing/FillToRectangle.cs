using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a rectangle onto which the image is stretched.
	/// </summary>
	public class FillToRectangle : RelativeRectangle
	{
		/// <summary>
		/// Initializes a new instance of the FillToRectangle class.
		/// </summary>
		public FillToRectangle()
		{
		}

		internal FillToRectangle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Same attribute handling and end-of-element scan as FillRectangle; missing or empty
		/// attributes leave the offsets unchanged and non-numeric ones throw.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElement = Constants.FillToRectangle;

			string bottom = reader.reader.GetAttribute(Constants.Bottom);
			string left = reader.reader.GetAttribute(Constants.Left);
			string right = reader.reader.GetAttribute(Constants.Right);
			string top = reader.reader.GetAttribute(Constants.Top);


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
				// IsEmptyElement must be tested as well because a self-closing element never
				// yields an EndElement node.
				if (reader.reader.LocalName == endElement && reader.reader.NamespaceURI == Constants.ns_a && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}

				reader.reader.Read();
			}while (true);
		}

		/// <summary>
		/// Returns a deep copy of this FillToRectangle.
		/// </summary>
		/// <returns>Returns a deep copy of this FillToRectangle.</returns>
		public FillToRectangle Clone()
		{
			// Only the four int offsets are copied, which is enough for an independent copy.
			FillToRectangle fillToRectangle = new FillToRectangle();
			fillToRectangle.BottomOffset = BottomOffset;
			fillToRectangle.LeftOffset = LeftOffset;
			fillToRectangle.RightOffset = RightOffset;
			fillToRectangle.TopOffset = TopOffset;

			return fillToRectangle;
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

			// Offsets equal to int.MinValue count as unset and are left out of the markup; every
			// other value, including zero, is written.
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

			// The result is always self-closing, e.g. <a:fillToRect l="0" b="100" />.
			return "<a:fillToRect " + attributes + "/>";
		}
	}
}
