/*
 * Models a text:list-level-style-bullet element, which sets how one level of a bulleted list
 * looks, and converts it between XML and objects. The internal reader constructor reads the
 * attributes and the nested list-level and text properties. Clone deep-copies those nested
 * objects, and ToString writes everything back in a fixed order of attributes and children. The
 * class takes part in list styles through IListStyleContent, whose Clone is routed to the public
 * Clone.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class BulletLevelStyle : IListStyleContent
	{
		private string styleName;
		/// <summary>
		/// Zero means no level is set. The value stays 0 when text:level is absent or empty, and
		/// ToString writes text:level only for values above zero.
		/// </summary>
		private int level;
		private string bulletCharacter;
		private string suffixCharacter;
		private string prefixCharacter;
		/// <summary>
		/// This field has no public property, so its value comes only from Read or from Clone, and
		/// ToString writes it back as style:num-format.
		/// </summary>
		private string numFormat;
		private ListLevelProperties listLevelProperties = new ListLevelProperties();
		private TextProperties textProperties = new TextProperties();

		public BulletLevelStyle()
		{
		}

		public BulletLevelStyle(string name)
		{
			this.styleName = name;
		}

		/// <summary>
		/// The reader must be on the text:list-level-style-bullet start element, because Read takes
		/// the attributes from the current node.
		/// </summary>
		internal BulletLevelStyle(XmlReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// The name is read from and written as text:style-name, so the name survives a load and
		/// save.
		/// </summary>
		private void Read(XmlReader reader)
		{
			styleName = reader.GetAttribute("style-name", WordProcessingML.TextNamespace);
			bulletCharacter = reader.GetAttribute("bullet-char", WordProcessingML.TextNamespace);
			suffixCharacter = reader.GetAttribute("suffix", WordProcessingML.StyleNamespace);
			prefixCharacter = reader.GetAttribute("prefix", WordProcessingML.StyleNamespace);
			numFormat = reader.GetAttribute("num-format", WordProcessingML.StyleNamespace);
			string levelString = reader.GetAttribute("level", WordProcessingML.TextNamespace);

			if (levelString != null && levelString.Length > 0)
			{
				level = Convert.ToInt32(levelString);
			}

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "text-properties" && reader.NamespaceURI == WordProcessingML.StyleNamespace)
				{
					textProperties = new TextProperties(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "list-level-properties" && reader.NamespaceURI == WordProcessingML.StyleNamespace)
				{
					listLevelProperties = new ListLevelProperties(reader);
				}

				// The IsEmptyElement test ends the loop on a self-closing element, which has no
				// end tag to wait for. Without it, the loop would keep reading into the nodes that
				// follow.
				if (reader.LocalName == "list-level-style-bullet" && reader.NamespaceURI == WordProcessingML.TextNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// The nested properties are cloned instead of shared, so edits to the copy leave this
		/// instance unchanged.
		/// </summary>
		public BulletLevelStyle Clone()
		{
			BulletLevelStyle bulletLevelStyle = new BulletLevelStyle();
			bulletLevelStyle.bulletCharacter = bulletCharacter;
			bulletLevelStyle.level = level;
			bulletLevelStyle.listLevelProperties = listLevelProperties.Clone();
			bulletLevelStyle.styleName = styleName;
			bulletLevelStyle.suffixCharacter = suffixCharacter;
			bulletLevelStyle.prefixCharacter = prefixCharacter;
			bulletLevelStyle.numFormat = numFormat;
			bulletLevelStyle.textProperties = textProperties.Clone();
			return bulletLevelStyle;
		}

		IListStyleContent IListStyleContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string innerXml = "";

			if (level > 0)
			{
				innerXml += " text:level=\"" + level.ToString() + "\"";
			}

			if (styleName != null)
			{
				innerXml += " text:style-name=\"" + Convert.ToEscapedXml(styleName) + "\"";
			}

			if (prefixCharacter != null)
			{
				innerXml += " style:prefix=\"" + Convert.ToEscapedXml(prefixCharacter) + "\"";
			}

			if (suffixCharacter != null)
			{
				innerXml += " style:suffix=\"" + Convert.ToEscapedXml(suffixCharacter) + "\"";
			}

			if (numFormat != null)
			{
				innerXml += " style:num-format=\"" + Convert.ToEscapedXml(numFormat) + "\"";
			}

			if (bulletCharacter != null)
			{
				innerXml += " text:bullet-char=\"" + Convert.ToEscapedXml(bulletCharacter) + "\"";
			}

			string result = "<text:list-level-style-bullet" + innerXml + ">";
			// List-level properties are written before text properties, and each is skipped when
			// its IsEmpty check finds nothing to write. Example: level 1 with bullet "•" and no
			// properties gives <text:list-level-style-bullet text:level="1"
			// text:bullet-char="•"></text:list-level-style-bullet>.
			string properties = listLevelProperties.ToString();

			if (!ListLevelProperties.IsEmpty(properties))
			{
				result += properties;
			}

			string proprty = textProperties.ToString();

			if (!TextProperties.IsEmpty(proprty))
			{
				result += proprty;
			}

			result += "</text:list-level-style-bullet>";
			return result;
		}

		/// <summary>
		/// Both property objects are get-only, so changes are made through the returned instance,
		/// which Read or Clone may replace.
		/// </summary>
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}

        public ListLevelProperties ListLevelProperties
        {
            get
            {
                return listLevelProperties;
            }
        }

        public string Name
        {
            get
            {
                return styleName;
            }

            set
            {
                styleName = value;
            }
        }

		public string PrefixCharacter
		{
			get
			{
				return prefixCharacter;
			}

			set
			{
				prefixCharacter = value;
			}
		}

		public string SuffixCharacter
		{
			get
			{
				return suffixCharacter;
			}

			set
			{
				suffixCharacter = value;
			}
		}

        public string BulletCharacter
        {
            get
            {
                return bulletCharacter;
            }

            set
            {
                bulletCharacter = value;
            }
        }

		public int Level
		{
			get
			{
				return level;
			}

			set
			{
				level = value;
			}
		}
	}
}
