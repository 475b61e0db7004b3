using System.Text;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a hue/saturation/luminance value adjustment as part of a DrawingML effects list.
	/// </summary>
	public class HslEffect
	{
		/// <summary>
		/// Hue uses -1 as its unset marker, but luminance and saturation use int.MinValue. This
		/// lets those two take negative values, for example -20000 is written as lum="-20000".
		/// </summary>
		private int hue = -1;
		private int luminance = int.MinValue;
		private int saturation = int.MinValue;

		/// <summary>
		/// Specifies the hue rotation amount, measured in degrees, while maintaining the same saturation and luminance.
		/// </summary>		
		public int Hue 
		{
			get{return hue;}
			set{this.hue = value;}
		}

		/// <summary>
		/// Specifies the change in luminance
		/// </summary>		
		public int Luminance 
		{
			get{return luminance;}
			set{this.luminance = value;}
		}

		/// <summary>
		/// Specifies the change in saturation.
		/// </summary>		
		public int Saturation 
		{
			get{return saturation;}
			set{this.saturation = value;}
		}

		public HslEffect()
		{
		}

		internal HslEffect(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "hsl";

			string valueHueAttribute = reader.XmlTextReader.GetAttribute("hue");
			string valuLumAttribute = reader.XmlTextReader.GetAttribute("lum");
			string valuSatAttribute = reader.XmlTextReader.GetAttribute("sat");

			if (valueHueAttribute != null && valueHueAttribute.Length > 0)
			{
				hue = int.Parse(valueHueAttribute);
			}

			if (valuLumAttribute != null && valuLumAttribute.Length > 0)
			{
				luminance = int.Parse(valuLumAttribute);
			}

			if (valuSatAttribute != null && valuSatAttribute.Length > 0)
			{
				saturation = int.Parse(valuSatAttribute);
			}

			// This element has no children of interest. The reader simply advances to the end of
			// a:hsl, or does not move if the element is empty.
			while (!(reader.LocalName == name && reader.NamespaceURI == Namespace.Drawing && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
			{
				reader.Read();
			}	
		}

		/// <summary>
		/// Creates a copy of this HslEffect.  
		/// </summary>
		/// <returns>A new HslEffect</returns>
		public HslEffect Clone()
		{
			// All three fields are value types, so this copy shares no state with the original.
			return new HslEffect { hue = hue, saturation = saturation, luminance = luminance };
		}


		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<a:hsl");

			// A hue of -1 or below is treated as absent and omitted. Saturation and luminance are
			// omitted only when they equal int.MinValue.
			if (hue > -1)
			{
				builder.Append(" hue=\"" + hue.ToString() + "\"");
			}

			if (saturation > int.MinValue)
			{
				builder.Append(" sat=\"" + saturation.ToString() + "\"");
			}

			if (luminance > int.MinValue)
			{
				builder.Append(" lum=\"" + luminance.ToString() + "\"");
			}

			// The element is always written self-closing, because no child content is kept.
			builder.Append("/>");

			return builder.ToString();
		}
	}
}
