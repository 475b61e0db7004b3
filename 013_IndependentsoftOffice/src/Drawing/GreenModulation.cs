using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a color modulation by the green value in the RGB color space.
	/// </summary>
	public class GreenModulation : ColorTransform // CT_PositivePercentage
	{
		/// <summary>
		/// int.MinValue marks "no val attribute", so ToString leaves val out. A real value of
		/// int.MinValue therefore cannot be written.
		/// </summary>
		private int percentage = int.MinValue;

		/// <summary>
		/// Initializes a new instance of the GreenModulation class.
		/// </summary>
		public GreenModulation()
		{
		}

		internal GreenModulation(XmlReader reader) 
		{
			// The reader must be positioned on the greenMod start element so that GetAttribute
			// reads its val.
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			// A missing or empty val leaves the sentinel in place. Text that is not an integer
			// makes int.Parse throw a FormatException, and an out-of-range number throws an
			// OverflowException.
			string end = reader.GetAttribute("val");

			if (end != null && end.Length > 0)
			{
				percentage = int.Parse(end);
			}

			// Advances until the reader sits on this element's end tag, or on the element itself
			// when it is self-closing. The caller's next Read then moves past it. Any child
			// content is passed over unread.
			while (!(reader.LocalName == "greenMod" && reader.NamespaceURI == Namespace.drawingml && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				reader.Read();
			}
		}

		/// <summary>
		/// Creates an exact copy of this GreenModulation and all its properties.
		/// </summary>
		/// <returns>A GreenModulation object that is a copy of this instance</returns>
		public GreenModulation Clone()
		{
			GreenModulation greenModulation = new GreenModulation();

			// Only the integer is copied, so the clone shares no state with this instance.
			greenModulation.percentage = percentage;

			return greenModulation;
		}

		internal override ColorTransform Clone_ColorTransform()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString()
		{
			string attributes = "";
			
			// Any value above the sentinel is written, including zero and negative numbers.
			if (percentage > int.MinValue)
			{
				attributes += " val=\"" + percentage.ToString() + "\"";
			}
			
			// Always self-closing, because this element carries no children.
			return "<a:greenMod" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the percentage. This element specifies the percentage to apply to the given color component value.
		/// 100% represents a full-scale level (255 for an 8-bit color channel value) of this color channel and 0% represents a zero level for this color channel.
		/// </summary>
		public int Value 
		{
			get
			{
				return percentage;
			}
			set
			{
				percentage = value;
			}
		}
	}
}
