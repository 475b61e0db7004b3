/*
 * Models a DrawingML srgbClr color: a hex RGB value plus an ordered list of color transforms kept
 * in the transformList inherited from ColorChoice. The reader constructor reads the val attribute,
 * then walks the reader forward and turns each recognized child element in the Drawing namespace
 * into a transform object, appended in document order. ToString writes the same structure back as
 * an a:srgbClr element. Clone and InternalClone build a copy whose transforms are cloned one by
 * one.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class RgbHexColor : ColorChoice
	{
		/// <summary>
		/// Raw text of the val attribute, kept exactly as read or set with no checking; null when
		/// the attribute is absent, and ToString then leaves the attribute out.
		/// </summary>
		private string val;

		public RgbHexColor()
		{
		}

		/// <summary>
		/// The reader must already sit on the srgbClr start element, because the attribute is read
		/// from the current node; on return the reader rests on that element's end tag, or on the
		/// element itself if it is empty.
		/// </summary>
		internal RgbHexColor(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			val = reader.GetAttribute("val");

			// Each pass inspects the current node, then tests for the end of srgbClr, and only
			// then advances. The first pass sees the srgbClr node itself, which matches no
			// transform, so for <a:srgbClr val="FF0000"/> the loop breaks at once without reading
			// past the element.
			while (true)
			{
				if(reader.LocalName == "alpha" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Alpha alpha = new Alpha(reader);
					transformList.Add(alpha);
				}
				else if(reader.LocalName == "alphaMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					AlphaModulation alphaMod = new AlphaModulation(reader);
					transformList.Add(alphaMod);
				}
				else if(reader.LocalName == "alphaOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					AlphaOffset alphaOff = new AlphaOffset(reader);
					transformList.Add(alphaOff);
				}
				else if(reader.LocalName == "blue" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Blue blue = new Blue(reader);
					transformList.Add(blue);
				}
				else if(reader.LocalName == "blueMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					BlueModulation blueMod = new BlueModulation(reader);
					transformList.Add(blueMod);
				}
				else if(reader.LocalName == "blueOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					BlueOffset blueOff = new BlueOffset(reader);
					transformList.Add(blueOff);
				}
				else if(reader.LocalName == "comp" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					// comp, gamma, gray, inv and invGamma are built without the reader, so nothing
					// is read from those elements; the loop simply moves past them on the next
					// Read.
					Complement comp = new Complement();
					transformList.Add(comp);
				}
				else if(reader.LocalName == "gamma" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Gamma gamma = new Gamma();
					transformList.Add(gamma);
				}
				else if(reader.LocalName == "gray" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Gray gray = new Gray();
					transformList.Add(gray);
				}
				else if(reader.LocalName == "green" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Green green = new Green(reader);
					transformList.Add(green);
				}
				else if(reader.LocalName == "greenMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					GreenModulation greenMod = new GreenModulation(reader);
					transformList.Add(greenMod);
				}
				else if(reader.LocalName == "greenOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					GreenOffset greenOff = new GreenOffset(reader);
					transformList.Add(greenOff);
				}
				else if(reader.LocalName == "hue" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Hue hue = new Hue(reader);
					transformList.Add(hue);
				}
				else if(reader.LocalName == "hueMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					HueModulation hueMod = new HueModulation(reader);
					transformList.Add(hueMod);
				}
				else if(reader.LocalName == "hueOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					HueOffset hueOff = new HueOffset(reader);
					transformList.Add(hueOff);
				}
				else if(reader.LocalName == "inv" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Inverse inv = new Inverse();
					transformList.Add(inv);
				}
				else if(reader.LocalName == "invGamma" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					InverseGamma invGamma = new InverseGamma();
					transformList.Add(invGamma);
				}
				else if(reader.LocalName == "lum" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Luminance lum = new Luminance(reader);
					transformList.Add(lum);
				}
				else if(reader.LocalName == "lumMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					LuminanceModulation lumMod = new LuminanceModulation(reader);
					transformList.Add(lumMod);
				}
				else if(reader.LocalName == "lumOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					LuminanceOffset lumOff = new LuminanceOffset(reader);
					transformList.Add(lumOff);
				}
				else if(reader.LocalName == "red" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Red red = new Red(reader);
					transformList.Add(red);
				}
				else if(reader.LocalName == "redMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					RedModulation redMod = new RedModulation(reader);
					transformList.Add(redMod);
				}
				else if(reader.LocalName == "redOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					RedOffset redOff = new RedOffset(reader);
					transformList.Add(redOff);
				}
				else if(reader.LocalName == "sat" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Saturation sat = new Saturation(reader);
					transformList.Add(sat);
				}
				else if(reader.LocalName == "satMod" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					SaturationModulation satMod = new SaturationModulation(reader);
					transformList.Add(satMod);
				}
				else if(reader.LocalName == "satOff" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					SaturationOffset satOff = new SaturationOffset(reader);
					transformList.Add(satOff);
				}
				else if(reader.LocalName == "shade" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Shade shade = new Shade(reader);
					transformList.Add(shade);
				}
				else if(reader.LocalName == "tint" && reader.NamespaceURI == Namespace.Drawing && reader.IsStartElement())
				{
					Tint tint = new Tint(reader);
					transformList.Add(tint);
				}

				// The loop ends only on the closing srgbClr tag, or on an srgbClr element written
				// as empty, so the caller's reader is left on the node that belongs to this color.
				if (reader.LocalName == "srgbClr" && reader.NamespaceURI == Namespace.Drawing && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Any node that matches no branch, such as whitespace or an element with another
				// name, is passed over here without being recorded.
				reader.Read();
			}
		}

		public string Value
		{
			get
			{
				return val;
			}

			set
			{
				val = value;
			}
		}

		/// <summary>
		/// Produces a copy that shares no transform objects with this one, since each transform is
		/// copied through its own Clone; the val string is assigned directly.
		/// </summary>
		public RgbHexColor Clone()
		{
			RgbHexColor copy = new RgbHexColor();

			foreach(ColorTransform item in transformList)
			{
				copy.transformList.Add(item.Clone());
			}

			copy.val = this.val;

			return copy;
		}

		/// <summary>
		/// Lets code that only holds a ColorChoice copy this color without knowing its concrete
		/// type.
		/// </summary>
		internal override ColorChoice InternalClone()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string selectString = "";

			if (val != null)
			{
				// The value goes through Util.ConvertEncodingSpecialCharacters before it is
				// quoted, so a val of FF0000 yields the text val="FF0000".
				selectString += "val=\"" + Util.ConvertEncodingSpecialCharacters(val) + "\"";
			}

			// If val is null, selectString is empty and the tag comes out as "<a:srgbClr >", with
			// the space still in place.
			string retval = "<a:srgbClr " + selectString + ">";

			// Transforms are written in list order, which is the order they were parsed in, so
			// their sequence survives a read and write cycle.
			for(int i = 0; i < this.transformList.Count; i++)
			{
				retval += this.transformList[i].ToString();
			}

			// The explicit closing tag is always written, even with no transforms, giving for
			// example <a:srgbClr val="FF0000"></a:srgbClr>.
			retval += "</a:srgbClr>";

			return retval;
		}
	}
}
