using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a color transformation that offsets the green color value by a given (positive or negative) percentage.
	/// </summary>
	public class GreenOffset : ColorTransform // CT_Percentage
	{
		/// <summary>
		/// int.MinValue marks "no val attribute". Negative offsets are allowed, so only this one
		/// value cannot be written.
		/// </summary>
		private int percentage = int.MinValue;

		/// <summary>
		/// Initializes a new instance of the GreenOffset class.
		/// </summary>
		public GreenOffset()
		{
		}

		internal GreenOffset(XmlReader reader) 
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			// The reader must be on the greenOff start element. A missing or empty val keeps the
			// sentinel. Text that is not an integer makes int.Parse throw.
			string end = reader.GetAttribute("val");

			if (end != null && end.Length > 0)
			{
				percentage = int.Parse(end);
			}

			// Stops on this element's end tag, or on the self-closing element itself, so the
			// caller's next Read moves past it. Any children are skipped.
			while (!(reader.LocalName == "greenOff" && reader.NamespaceURI == Namespace.drawingml && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				reader.Read();
			}
		}

		/// <summary>
		/// Creates an exact copy of this GreenOffset and all its properties.
		/// </summary>
		/// <returns>A GreenOffset object that is a copy of this instance</returns>
		public GreenOffset Clone()
		{
			GreenOffset greenOffset = new GreenOffset();

			greenOffset.percentage = percentage;

			return greenOffset;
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
			
			// Zero and negative offsets such as -20000 are still written; only the sentinel is
			// left out.
			if (percentage > int.MinValue)
			{
				attributes += " val=\"" + percentage.ToString() + "\"";
			}
			
			return "<a:greenOff" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the percentage. The attribute is specified as a percentage with a sign.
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
