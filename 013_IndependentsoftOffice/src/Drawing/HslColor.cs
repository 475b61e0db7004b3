/*
 * Represents an a:hslClr color as three integer values plus an ordered list of color transforms
 * held in the inherited transforms collection. The internal constructor parses the element from
 * the reader: it takes the hue, lum and sat attributes first, then walks the child nodes and turns
 * each recognized transform element into an object. ToString writes the same shape back as XML
 * text. The value -1 is the shared "unset" marker: a missing attribute leaves -1, Clone copies it,
 * and ToString emits an attribute only when its value is above -1.
 */
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>    
	/// The hue, saturation, luminance color model. HSL is defined as per the hexcone model found in other applications.
	/// Colors are specified as three-dimensional tuples (hue,saturation,luminance).
	/// </summary>
	public class HslColor : ColorChoice
	{
		/// <summary>
		/// -1 marks the value as absent. ToString skips any attribute whose value is not above -1,
		/// so any negative value stored here is also left out of the output.
		/// </summary>
		private int hue = -1;
		private int luminance = -1;
		private int saturation = -1;

		/// <summary>
		/// Hue specifies the hue parameter of the HSL color model.
		/// </summary>		
		public int HueValue 
		{
            // There is no range check: any int is stored, and a negative value drops the hue
            // attribute from ToString output.
            get { return hue; }
            set { this.hue = value; }
		}

		/// <summary>
		/// Luminance specifies the lum parameter of the HSL color model.
		/// </summary>		
		public int LuminanceValue 
		{
            // Any int is accepted; a negative value drops the lum attribute from ToString output.
            get { return luminance; }
            set { this.luminance = value; }
		}

		/// <summary>
		/// Saturation specifies the sat parameter of the HSL color model.
		/// </summary>		
		public int SaturationValue 
		{
            // Any int is accepted; a negative value drops the sat attribute from ToString output.
            get { return saturation; }
            set { this.saturation = value; }
		}

		/// <summary>
		/// Leaves all three values at -1, so with no transforms added, a new instance serializes as
		/// an empty a:hslClr start and end tag pair.
		/// </summary>
		public HslColor()
		{
		}

		/// <summary>
		/// Expects the reader on the a:hslClr start element. When Parse returns, the reader sits on
		/// that element's end tag, or on the element itself when it is self-closing.
		/// </summary>
		internal HslColor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// The loop below stops only at the end of an a:hslClr element, so a nested element with
			// the same local name would end parsing early.
			string name = "hslClr";

			// The attributes are read before the loop moves the reader, because GetAttribute
			// answers for the current element only.
			string valueHueAttribute = reader.XmlTextReader.GetAttribute("hue");
			string valuLumAttribute = reader.XmlTextReader.GetAttribute("lum");
			string valuSatAttribute = reader.XmlTextReader.GetAttribute("sat");

			// A missing or empty attribute keeps -1. Non-numeric text makes int.Parse throw
			// FormatException, and a number outside the int range throws OverflowException, which
			// ends the parse.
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

			// For a self-closing a:hslClr element the condition is already true, so no children
			// are read. Otherwise each pass inspects the current node and then advances with Read.
			// Nodes that match no branch, such as unknown elements, text and end tags, are stepped
			// over. Transforms are appended in document order, and ToString writes them back in
			// that order.
			while (!(reader.LocalName == name && reader.NamespaceURI == Namespace.Drawing && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
			{
				if (reader.LocalName == "alpha" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Alpha transform = new Alpha(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "alphaMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					AlphaModulation transform = new AlphaModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "alphaOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					AlphaOffset transform = new AlphaOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "blue" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Blue transform = new Blue(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "blueMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					BlueModulation transform = new BlueModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "blueOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					BlueOffset transform = new BlueOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "comp" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					// The comp, gamma, gray, inv and invGamma branches build their objects without
					// the reader, so nothing beyond the element's name is taken from those
					// elements.
					Complement transform = new Complement();
					transforms.Add(transform);
				}
				else if (reader.LocalName == "gamma" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Gamma transform = new Gamma();
					transforms.Add(transform);
				}
				else if (reader.LocalName == "gray" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Gray transform = new Gray();
					transforms.Add(transform);
				}
				else if (reader.LocalName == "green" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Green transform = new Green(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "greenMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					GreenModulation transform = new GreenModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "greenOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					GreenOffset transform = new GreenOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "hue" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Hue transform = new Hue(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "hueMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					HueModulation transform = new HueModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "hueOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					HueOffset transform = new HueOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "inv" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Inverse transform = new Inverse();
					transforms.Add(transform);
				}
				else if (reader.LocalName == "invGamma" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					InverseGamma transform = new InverseGamma();
					transforms.Add(transform);
				}
				else if (reader.LocalName == "lum" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Luminance transform = new Luminance(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "lumMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					LuminanceModulation transform = new LuminanceModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "lumOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					LuminanceOffset transform = new LuminanceOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "red" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Red transform = new Red(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "redMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					RedModulation transform = new RedModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "redOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					RedOffset transform = new RedOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "sat" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Saturation transform = new Saturation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "satMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					SaturationModulation transform = new SaturationModulation(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "satOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					SaturationOffset transform = new SaturationOffset(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "shade" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Shade transform = new Shade(reader);
					transforms.Add(transform);
				}
				else if (reader.LocalName == "tint" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Tint transform = new Tint(reader);
					transforms.Add(transform);
				}

				// This runs after every branch, including when nothing matched, so the loop moves
				// forward on every pass.
				reader.Read();
			}	
		}

		/// <summary>
		/// Creates a new HslColor with a copy of all transforms.  
		/// </summary>
		/// <returns>A new HslColor</returns>
		public HslColor Clone()
		{
			HslColor clone = new HslColor();

			// Each transform is copied through CloneColorTransform in the original list order.
			// Adding or removing transforms on the clone does not touch this instance's list.
			foreach (ColorTransform transform in transforms)
			{
				clone.transforms.Add(transform.CloneColorTransform());
			}

			clone.hue = hue;
			clone.saturation = saturation;
			clone.luminance = luminance;

			return clone;
		}

		/// <summary>
		/// Lets code that holds only the ColorChoice base type copy an HslColor and still get an
		/// HslColor back.
		/// </summary>
		internal override ColorChoice CloneColorChoice()
		{
			return Clone();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			// Attributes follow in the fixed order hue, sat, lum. For example, hue 120, saturation
			// -1 and luminance 50 with no transforms gives <a:hslClr hue="120"
			// lum="50"></a:hslClr>.
			builder.Append("<a:hslClr");

			if (hue > -1)
			{
				builder.Append(" hue=\"" + hue.ToString() + "\"");
			}

			if (saturation > -1)
			{
				builder.Append(" sat=\"" + saturation.ToString() + "\"");
			}

			if (luminance > -1)
			{
				builder.Append(" lum=\"" + luminance.ToString() + "\"");
			}

			// The start tag is always closed and followed by a separate end tag, even with no
			// transforms, so the element is never written self-closing.
			builder.Append(">");

			for (int i = 0; i < transforms.Count; i++)
			{
				// Each transform adds its own XML text through its ToString, in list order.
				builder.Append(transforms[i].ToString());
			}

			builder.Append("</a:hslClr>");

			return builder.ToString();
		}
	}
}
