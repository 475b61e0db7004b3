/*
 * Represents a font face declaration: a name plus family, adornments, pitch, charset, style,
 * variant, weight, stretch, size, panose and generic-family settings. Parsing reads these from the
 * style and svg-compatible attributes of a style:font-face element, converts enumerated values
 * through EnumUtil, and keeps every child element as a raw XML string. ToString rebuilds the
 * element, writing only the attributes that differ from their null, None or zero defaults, and
 * appends the saved child XML unchanged. Clone copies every field, including those strings, into a
 * new instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class Font
	{
		private String name;
        private String family;
        private String adornments;
        private GenericFontFamily genericFontFamily;
        private FontPitch pitch;
        private String characterSet;
		private FontStyleType style;
		private FontVariant variant;
		private FontWeight weight;
		private FontStretch stretch;
		/// <summary>
		/// Whole-number font size; zero means unset and is not written.
		/// </summary>
		private int size;
        private String panose1;
        /// <summary>
        /// Outer XML of each child element of the font-face, in the order read; ToString writes
        /// them back verbatim.
        /// </summary>
        private List<String> childElements = new List<String>();

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Family
        {
            get { return family; }
            set { family = value; }
        }

        public String Adornments
        {
            get { return adornments; }
            set { adornments = value; }
        }

        public GenericFontFamily GenericFontFamily
        {
            get { return genericFontFamily; }
            set { genericFontFamily = value; }
        }

        public FontPitch Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

        public String CharacterSet
        {
            get { return characterSet; }
            set { characterSet = value; }
        }

        public FontStyleType Style
        {
            get { return style; }
            set { style = value; }
        }

        public FontVariant Variant
        {
            get { return variant; }
            set { variant = value; }
        }

        public FontWeight Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public FontStretch Stretch
        {
            get { return stretch; }
            set { stretch = value; }
        }


        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public string Panose1
        {
            get { return panose1; }
            set { panose1 = value; }
        }

		public Font()
		{
		}

		/// <summary>
		/// The reader must be on the style:font-face start element when this runs, because Parse
		/// reads attributes from the current node.
		/// </summary>
		internal Font(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String elementName = "font-face";
			String styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
			String svgNamespace = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";

			// Free-text attributes that are absent stay null and are later left out of the output.
			name = reader.XmlReader.GetAttribute("name", styleNamespace);
			family = reader.XmlReader.GetAttribute("font-family", svgNamespace);
            adornments = reader.XmlReader.GetAttribute("font-adornments", styleNamespace);
            panose1 = reader.XmlReader.GetAttribute("panose-1", svgNamespace);
            characterSet = reader.XmlReader.GetAttribute("font-charset", styleNamespace);

            String pitchValue = reader.XmlReader.GetAttribute("font-pitch", styleNamespace);
			String styleValue = reader.XmlReader.GetAttribute("font-style", svgNamespace);
			String variantValue = reader.XmlReader.GetAttribute("font-variant", svgNamespace);
			String weightValue = reader.XmlReader.GetAttribute("font-weight", svgNamespace);
            String stretchValue = reader.XmlReader.GetAttribute("font-stretch", svgNamespace);
			String sizeValue = reader.XmlReader.GetAttribute("font-size", svgNamespace);
			String genericFamilyValue = reader.XmlReader.GetAttribute("font-family-generic", styleNamespace);

            // Each enumerated attribute is converted only when present and non-empty, so an absent
            // one keeps its default value.
            if (pitchValue != null && pitchValue.Length > 0)
			{
                pitch = EnumUtil.ParseFontPitch(pitchValue);
			}

			if(styleValue != null && styleValue.Length > 0)
			{
				style = EnumUtil.ParseFontStyleType(styleValue);
			}

			if(variantValue != null && variantValue.Length > 0)
			{
				variant = EnumUtil.ParseFontVariant(variantValue);
			}

            if (weightValue != null && weightValue.Length > 0)
			{
				weight = EnumUtil.ParseFontWeight(weightValue);
			}

			if(stretchValue != null && stretchValue.Length > 0)
			{
				stretch = EnumUtil.ParseFontStretch(stretchValue);
			}

			if(sizeValue != null && sizeValue.Length > 0)
			{
				// Parsed through Util.ParseInteger into the int field.
				size = Util.ParseInteger(sizeValue);
			}

			if(genericFamilyValue != null && genericFamilyValue.Length > 0)
			{
				genericFontFamily = EnumUtil.ParseGenericFontFamily(genericFamilyValue);
			}
            
            // Walks to the end of this font-face. An empty element ends the loop on the first
            // pass, before any Read.
            while(true)
            {
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == styleNamespace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }                        
                }

                // ReadOuterXml already moves the reader past the child, so the loop continues
                // without calling Read; calling Read as well would skip the node that follows the
                // child.
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != styleNamespace)
                    {
                        childElements.Add(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                reader.XmlReader.Read();
            }
		}

        /// <summary>
        /// Child strings are added to the clone's own new list, so later additions to one font's
        /// list do not appear in the other's.
        /// </summary>
        public Font Clone()
        {
            Font font = new Font();

            font.adornments = adornments;
            font.characterSet = characterSet;
			font.family = family;
			font.genericFontFamily = genericFontFamily;
			font.name = name;
			font.pitch = pitch;
			font.size = size;
			font.stretch = stretch;
			font.style = style;
			font.variant = variant;
			font.weight = weight;
            font.panose1 = panose1;

            foreach (String element in childElements)
            {
                font.childElements.Add(element);
            }
			
            return font;
        }

        public override string ToString()
        {
            // A font without a name produces an empty string rather than an element.
            if (name == null || name.Length == 0)
            {
                return "";
            }           

            String attributeCollection = "";

            if (name != null)
            {
                attributeCollection = attributeCollection + " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (family != null)
            {
                attributeCollection = attributeCollection + " svg:font-family=\"" + Util.EncodeEscapeCharacters(family) + "\"";
            }

            // Enumerated values are written back through EnumUtil's reverse overloads and are not
            // escaped, unlike the free-text fields.
            if (genericFontFamily != GenericFontFamily.None)
            {
                attributeCollection = attributeCollection + " style:font-family-generic=\"" + EnumUtil.ParseGenericFontFamily(genericFontFamily) + "\"";
            }

            if (adornments != null)
            {
                attributeCollection = attributeCollection + " style:font-adornments=\"" + Util.EncodeEscapeCharacters(adornments) + "\"";
            }

            if (pitch != FontPitch.None)
            {
                attributeCollection = attributeCollection + " style:font-pitch=\"" + EnumUtil.ParseFontPitch(pitch) + "\"";
            }

            if (characterSet != null)
            {
                attributeCollection = attributeCollection + " style:font-charset=\"" + Util.EncodeEscapeCharacters(characterSet) + "\"";
            }

            if (style != FontStyleType.None)
            {
                attributeCollection = attributeCollection + " svg:font-style=\"" + EnumUtil.ParseFontStyleType(style) + "\"";
            }

            if (variant != FontVariant.None)
            {
                attributeCollection = attributeCollection + " svg:font-variant=\"" + EnumUtil.ParseFontVariant(variant) + "\"";
            }

            if (weight != FontWeight.None)
            {
                attributeCollection = attributeCollection + " svg:font-weight=\"" + EnumUtil.ParseFontWeight(weight) + "\"";
            }

            if (stretch != FontStretch.None)
            {
                attributeCollection = attributeCollection + " svg:font-stretch=\"" + EnumUtil.ParseFontStretch(stretch) + "\"";
            }

            // Only positive sizes are written; zero and negative values are left out.
            if (size > 0)
            {
                attributeCollection = attributeCollection + " svg:font-size=\"" + size + "\"";
            }

            if (panose1 != null)
            {
                attributeCollection = attributeCollection + " svg:panose-1=\"" + Util.EncodeEscapeCharacters(panose1) + "\"";
            }

            String contentCollection;

            // With saved children, the element gets an explicit closing tag with the children
            // inside it; otherwise it is self-closing.
            if (childElements.Count > 0)
            {
                contentCollection = "<style:font-face" + attributeCollection + ">";

                for (int i = 0; i < childElements.Count; i++)
                {
                    contentCollection = contentCollection + childElements[i];
                }

                contentCollection = contentCollection + "</style:font-face>";
            }
            else
            {
                contentCollection = "<style:font-face" + attributeCollection + " />";
            }

            return contentCollection;
        }
    }
}
