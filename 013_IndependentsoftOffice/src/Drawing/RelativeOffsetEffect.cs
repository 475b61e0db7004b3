using System;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a shift of the effect relative to the shape.
	/// </summary>
	public class RelativeOffsetEffect
	{
		public RelativeOffsetEffect()
		{
		}

		internal RelativeOffsetEffect(XmlStreamReader reader)
		{
			Load(reader);
		}
		#region Properties

		
		/// <summary>
		/// -1 marks the offset as unset. ToString writes the attribute only when the value is zero
		/// or more, so a negative offset set here is never written out.
		/// </summary>
		private int xOffset = -1;
		/// <summary>
		/// Specifies the number of points that this effect is offset in the horizontal direction.
		/// </summary>
		public int XOffset
		{
			get { return xOffset; }
			set { xOffset = value; }
		}

		
		private int yOffset = -1;
		/// <summary>
		/// Specifies the number of points that this effect is offset in the vertical direction .
		/// </summary>
		public int YOffset
		{
			get { return yOffset; }
			set { yOffset = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reads the optional x and y attributes, then advances the reader until it stands on the
		/// closing or empty element with this local name in the A namespace, or the input ends.
		/// </summary>
		private void Load(XmlStreamReader reader)
		{
            string localName = "offset";

			string sxOffset = reader.GetAttribute("x");
			if (sxOffset != null && sxOffset.Length > 0)
			{
				// int.Parse throws on text that is not a whole number or does not fit in an int.
				xOffset = int.Parse(sxOffset);
			}

			string syOffset = reader.GetAttribute("y");
			if (syOffset != null && syOffset.Length > 0)
			{
				yOffset = int.Parse(syOffset);
			}

			while (true)
			{
				if ((reader.LocalName == localName && reader.NamespaceURI == Namespace.A) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else if (!reader.Read())
				{
					break;
				}
			}
		}

		/// <summary>
		/// Returns a copy of an RelativeOffsetEffect instance.
		/// </summary>
		/// <returns>a copy of an RelativeOffsetEffect instance</returns>
		public RelativeOffsetEffect Clone()
		{
			// Both fields are ints, so the copy shares no state with the source.
			return new RelativeOffsetEffect{ xOffset = xOffset, yOffset = yOffset};
		}

		/// <summary>
		/// Returns a String that represents the current RelativeOffsetEffect.
		/// </summary>
		/// <returns>a String that represents the current RelativeOffsetEffect</returns>
		public override string ToString()
		{
			String value = "";
			
			if (xOffset > -1)
			{
				value = value + "x=\"" + xOffset.ToString() + "\" ";
			}

			if (yOffset > -1)
			{
				value = value + "y=\"" +  yOffset.ToString() + "\" ";
			}

			// With both offsets unset, this writes an element with no attributes.
			return "<a:off " + value + "/>";
		}
		#endregion
	}
}
