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
		/// -1 is the default value. ToString writes the attribute only when the offset has been
		/// set through the property or loaded, so a negative offset is written out too.
		/// </summary>
		private int xOffset = -1;
		private bool xOffsetSet;
		/// <summary>
		/// Specifies the number of points that this effect is offset in the horizontal direction.
		/// </summary>
		public int XOffset
		{
			get { return xOffset; }
			set { xOffset = value; xOffsetSet = true; }
		}

		
		private int yOffset = -1;
		private bool yOffsetSet;
		/// <summary>
		/// Specifies the number of points that this effect is offset in the vertical direction .
		/// </summary>
		public int YOffset
		{
			get { return yOffset; }
			set { yOffset = value; yOffsetSet = true; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reads the optional x and y attributes, then advances the reader until it stands on the
		/// closing or empty element with this local name in the A namespace, or the input ends.
		/// </summary>
		private void Load(XmlStreamReader reader)
		{
            string localName = reader.LocalName;

			string sxOffset = reader.GetAttribute("x");
			if (sxOffset != null && sxOffset.Length > 0)
			{
				// int.Parse throws on text that is not a whole number or does not fit in an int.
				xOffset = int.Parse(sxOffset);
				xOffsetSet = true;
			}

			string syOffset = reader.GetAttribute("y");
			if (syOffset != null && syOffset.Length > 0)
			{
				yOffset = int.Parse(syOffset);
				yOffsetSet = true;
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
			return new RelativeOffsetEffect{ xOffset = xOffset, yOffset = yOffset, xOffsetSet = xOffsetSet, yOffsetSet = yOffsetSet};
		}

		/// <summary>
		/// Returns a String that represents the current RelativeOffsetEffect.
		/// </summary>
		/// <returns>a String that represents the current RelativeOffsetEffect</returns>
		public override string ToString()
		{
			String value = "";
			
			if (xOffsetSet)
			{
				value = value + "x=\"" + xOffset.ToString() + "\" ";
			}

			if (yOffsetSet)
			{
				value = value + "y=\"" +  yOffset.ToString() + "\" ";
			}

			// With both offsets unset, this writes an element with no attributes.
			return "<a:off " + value + "/>";
		}
		#endregion
	}
}
