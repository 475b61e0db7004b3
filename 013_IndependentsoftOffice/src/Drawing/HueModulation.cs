using System.Text;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a hue modulation as part of a DrawingML effects list. 
	/// </summary>
	public class HueModulation : ColorTransform
	{
		/// <summary>
		/// int.MinValue marks val as absent. ToString omits the attribute only in that case, so
		/// negative values round-trip.
		/// </summary>
		private int value = int.MinValue;

		/// <summary>
		/// Specifies modulation percentage value of the "hue" parameter in the HSL color model.
		/// </summary>		
		public int Value 
		{
			get{return value;}
			set{this.value = value;}
		}

		public HueModulation()
		{
		}

		internal HueModulation(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "hueMod";

			// An absent or empty val leaves the value at int.MinValue. Text that is not a valid
			// integer makes int.Parse throw.
			string valAttribute = reader.XmlTextReader.GetAttribute("val");

			if (valAttribute != null)
			{
				if (valAttribute.Length > 0)
				{
					value = int.Parse(valAttribute);
				}
			}

			// This advances until the end of this a:hueMod element, or stops immediately for an
			// empty element, which leaves the reader on its closing node.
			while (!(reader.LocalName == name && reader.NamespaceURI == Namespace.Drawing && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
			{
				reader.Read();
			}	
		}

		/// <summary>
		/// Creates a copy of this HueModulation.  
		/// </summary>
		/// <returns>A new HueModulation</returns>
		public HueModulation Clone()
		{
			return new HueModulation { value = value };
		}

		internal override ColorTransform CloneColorTransform()
		{
			return Clone();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			
			if (value > int.MinValue)
			{
				builder.Append(" val=\"" + value.ToString() + "\"");
			}

			// This produces, for example, <a:hueMod val="50000"/> for a value of 50000, or
			// <a:hueMod/> when the value is unset.
			return "<a:hueMod" + builder.ToString() + "/>";
		}
	}
}
