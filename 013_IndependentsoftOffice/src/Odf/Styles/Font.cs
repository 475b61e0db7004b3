/*
 * Represents one style:font-face declaration: reading it from an OpenDocument reader, copying it
 * and writing it back as XML. Load takes the known attributes into fields, parsing enumerated and
 * numeric ones through Util, and keeps every child element as raw outer XML. ToString writes back
 * only set attributes, a None enum or a size of zero or less being treated as unset, then appends
 * the stored child XML unchanged.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class Font
	{
		private string name;
		private string family;
		/// <summary>
		/// None marks the value as not given; ToString skips any enum field still at None.
		/// </summary>
		private GenericFontFamily genericFontFamily = GenericFontFamily.None;
		private string adornments;
		private FontPitch pitch = FontPitch.None;
		private string characterSet;
		private FontStyleType style = FontStyleType.None;
		private FontVariant variant = FontVariant.None;
		private FontWeight weight = FontWeight.None;
		private FontStretch stretch = FontStretch.None;
		/// <summary>
		/// Zero means not given; ToString writes the size only when it is above zero.
		/// </summary>
		private int size;
		private string panose1;
		/// <summary>
		/// Raw outer XML of each child element, kept verbatim so it round-trips without being
		/// parsed.
		/// </summary>
		private List<string> children = new List<string>();

		public Font()
		{
		}

		internal Font(ReaderWrapper reader)
		{
			Load(reader);
		}

		/// <summary>
		/// Empty or missing attributes leave the field at its default instead of reaching the Util
		/// parsers.
		/// </summary>
		private void Load(ReaderWrapper reader)
		{
			name = reader.reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			adornments = reader.reader.GetAttribute("font-adornments", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			panose1 = reader.reader.GetAttribute("panose-1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			characterSet = reader.reader.GetAttribute("font-charset", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			family = reader.reader.GetAttribute("font-family", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string p = reader.reader.GetAttribute("font-pitch", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string sl = reader.reader.GetAttribute("font-style", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string fv = reader.reader.GetAttribute("font-variant", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string fw = reader.reader.GetAttribute("font-weight", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string fs = reader.reader.GetAttribute("font-stretch", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string sz = reader.reader.GetAttribute("font-size", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string gf = reader.reader.GetAttribute("font-family-generic", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			if (p != null && p.Length > 0)
			{
				pitch = Util.ParseFontPitch(p);
			}

			if (sl != null && sl.Length > 0)
			{
				style = Util.ParseFontStyleType(sl);
			}

			if (fv != null && fv.Length > 0)
			{
				variant = Util.ParseFontVariant(fv);
			}

			if (fw != null && fw.Length > 0)
			{
				weight = Util.ParseFontWeight(fw);
			}

			if (fs != null && fs.Length > 0)
			{
				stretch = Util.ParseFontStretch(fs);
			}

			if (sz != null && sz.Length > 0)
			{
				size = Util.ParseInteger(sz);
			}

			if (gf != null && gf.Length > 0)
			{
				genericFontFamily = Util.ParseGenericFontFamily(gf);
			}

			// Stops on the closing font-face tag or on a self-closing font-face; the start tag of
			// the font-face itself is stepped over with Read rather than stored as a child.
			while (!(reader.reader.LocalName == "font-face" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement)))
			{
				if (reader.reader.IsStartElement() && !(reader.reader.LocalName == "font-face" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0"))
				{
					// ReadOuterXml also moves the reader past the child, so no separate Read is
					// needed in this branch.
					children.Add(reader.reader.ReadOuterXml());
				}
				else
				{
					reader.reader.Read();
				}
			}
		}

		/// <summary>
		/// Strings are immutable, so copying the entries gives the clone its own list while sharing
		/// no state with this instance.
		/// </summary>
		public Font Clone()
		{
			Font copy = new Font();

			copy.name = name;
			copy.family = family;
			copy.genericFontFamily = genericFontFamily;
			copy.adornments = adornments;
			copy.pitch = pitch;
			copy.characterSet = characterSet;
			copy.style = style;
			copy.variant = variant;
			copy.weight = weight;
			copy.stretch = stretch;
			copy.size = size;
			copy.panose1 = panose1;

			foreach (string item in children)
			{
				copy.children.Add(item);
			}

			return copy;
		}

		public override string ToString()
		{
			string s = "";

			if (name != null)
			{
				s += " style:name=\"" + Util.EncodeToXml(name) + "\"";
			}
			if (family != null)
			{
				s += " svg:font-family=\"" + Util.EncodeToXml(family) + "\"";
			}
			if (genericFontFamily != GenericFontFamily.None)
			{
				s += " style:font-family-generic=\"" + Util.ToString(genericFontFamily) + "\"";
			}
			if (adornments != null)
			{
				s += " style:font-adornments=\"" + Util.EncodeToXml(adornments) + "\"";
			}
			if (pitch != FontPitch.None)
			{
				s += " style:font-pitch=\"" + Util.ToString(pitch) + "\"";
			}
			if (characterSet != null)
			{
				s += " style:font-charset=\"" + Util.EncodeToXml(characterSet) + "\"";
			}
			if (style != FontStyleType.None)
			{
				s += " svg:font-style=\"" + Util.ToString(style) + "\"";
			}
			if (variant != FontVariant.None)
			{
				s += " svg:font-variant=\"" + Util.ToString(variant) + "\"";
			}
			if (weight != FontWeight.None)
			{
				s += " svg:font-weight=\"" + Util.ToString(weight) + "\"";
			}
			if (stretch != FontStretch.None)
			{
				s += " svg:font-stretch=\"" + Util.ToString(stretch) + "\"";
			}
			if (size > 0)
			{
				s += " svg:font-size=\"" + size + "\"";
			}
			if (panose1 != null)
			{
				s += " svg:panose-1=\"" + Util.EncodeToXml(panose1) + "\"";
			}

			// With stored children the element is written with an explicit closing tag and the
			// child XML in between; otherwise it is self-closing.
			if (children.Count > 0)
			{
				string xml = "<style:font-face" + s + ">";

				for (int i = 0; i < children.Count; i++)
				{
					xml += children[i];
				}

				xml += "</style:font-face>";

				return xml;
			}
			else
			{
				return "<style:font-face" + s + "/>";
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Family
		{
			get
			{
				return family;
			}
			set
			{
				family = value;
			}
		}

		public string Adornments
		{
			get
			{
				return adornments;
			}
			set
			{
				adornments = value;
			}
		}

		public GenericFontFamily GenericFontFamily
		{
			get
			{
				return genericFontFamily;
			}
			set
			{
				genericFontFamily = value;
			}
		}

		public FontPitch Pitch
		{
			get
			{
				return pitch;
			}
			set
			{
				pitch = value;
			}
		}

		public string CharacterSet
		{
			get
			{
				return characterSet;
			}
			set
			{
				characterSet = value;
			}
		}

		public FontStyleType Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		public FontVariant Variant
		{
			get
			{
				return variant;
			}
			set
			{
				variant = value;
			}
		}

		public FontWeight Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}

		public FontStretch Stretch
		{
			get
			{
				return stretch;
			}
			set
			{
				stretch = value;
			}
		}

		public int Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}

		public string Panose1
		{
			get
			{
				return panose1;
			}
			set
			{
				panose1 = value;
			}
		}		 
	}
}
