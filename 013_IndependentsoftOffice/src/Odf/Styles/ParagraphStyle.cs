/*
 * Represents a paragraph-family style that is read from an ODF style element, copied, and written
 * back as markup. The reader constructor runs Parse. Parse pulls the style's attributes, then
 * walks child nodes until the closing style element. Along the way it fills paragraph properties,
 * text properties and style mappings, and keeps a list of raw strings for any other child element.
 * Clone copies every field and calls Clone on the nested property objects and on each mapping;
 * both Convert overrides return such a copy. ToString joins the raw strings, paragraph properties
 * and text properties in that order and passes the result to WriteStyle.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ParagraphStyle : BaseStyle
    {
        /// <summary>
        /// Starts as an empty instance so ToString and Clone work on a style built in code; Parse
        /// replaces it only when a paragraph-properties child is found.
        /// </summary>
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();
        /// <summary>
        /// Holds the strings Util.ReadAttribute returns for child elements that Parse does not
        /// recognise. ToString writes them back ahead of the known properties instead of dropping
        /// them.
        /// </summary>
        private IList<String> additionalAttributes = new List<String>();

        /// <summary>
        /// Chains to the parameterless constructor first so the family is already Paragraph when
        /// parsing starts.
        /// </summary>
        internal ParagraphStyle(OdfReader reader)
            : this()
        {
            Parse(reader);
        }
        internal override Style Convert()
        {
            return Clone();
        }

        internal override BaseStyle ConvertBaseStyle()
        {
            return Clone();
        }

        private void Parse(OdfReader reader)
        {
            String end   = "style";
            String end_W = W;

            Name = reader.Reader.GetAttribute("name", W);

            DisplayName = reader.Reader.GetAttribute("display-name", W);
            ParentStyle = reader.Reader.GetAttribute("parent-style-name", W);
            NextStyle   = reader.Reader.GetAttribute("next-style-name", W);
            quickFormat = reader.Reader.GetAttribute("quick-format", W2);
            ListStyle   = reader.Reader.GetAttribute("list-style-name", W);
            MasterPageName = reader.Reader.GetAttribute("master-page-name", W);
            DataStyle      = reader.Reader.GetAttribute("data-style-name", W);
            Class          = reader.Reader.GetAttribute("class", W);

            String autoUpdateValue = reader.Reader.GetAttribute("auto-update", W);
            String outlineValue   = reader.Reader.GetAttribute("outline-level", W);

            // An absent or empty auto-update attribute leaves EnableAutoUpdate unchanged.
            if (autoUpdateValue != null && autoUpdateValue.Length > 0)
            {
                EnableAutoUpdate = Util.ReadStringAsBoolean(autoUpdateValue);
            }

            // There are three cases. A non-empty outline-level is parsed as the level, so "2"
            // gives 2. A present but empty value sets relativeOutlineLevel instead. An absent
            // attribute changes neither.
            if (outlineValue != null && outlineValue.Length > 0)
            {
                OutlineNumberingLevel = Util.ReadStringAsInt(outlineValue);
            }
            else if (outlineValue != null)
            {
                relativeOutlineLevel = true;
            }

            // The reader starts on the style start element. Each pass inspects the current node
            // and then advances one node. The loop ends only on the matching style end element, or
            // at once if the start element was empty.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text-properties" && reader.Reader.NamespaceURI == W)
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "paragraph-properties" && reader.Reader.NamespaceURI == W)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "map" && reader.Reader.NamespaceURI == W)
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.NodeType != XmlNodeType.EndElement)
                {
                    // Excludes the style element itself, which is the current node on the first
                    // pass, so it is not captured as an extra child.
                    if (reader.Reader.LocalName != end || reader.Reader.NamespaceURI != end_W)
                    {
                        additionalAttributes.Add(Util.ReadAttribute(reader));
                    }
                }

                // An empty style element matches here on the first pass, so Parse returns with
                // only the attributes read.
                if (reader.Reader.LocalName == end && reader.Reader.NamespaceURI == end_W && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public ParagraphStyle()
        {
            familyType = StyleFamily.Paragraph;
        }

        public ParagraphStyle(String name)
        {
            Name       = name;
            familyType = StyleFamily.Paragraph;
        }

        /// <summary>
        /// Strings are shared with the copy. Paragraph properties, text properties and every
        /// mapping are cloned, so edits to the copy's nested objects do not reach this instance.
        /// </summary>
        public ParagraphStyle Clone()
        {
            ParagraphStyle paragraphStyle = new ParagraphStyle();
            paragraphStyle.name       = name;
            paragraphStyle.familyType = familyType;
            paragraphStyle.displayName = displayName;
            paragraphStyle.parentStyle = parentStyle;
            paragraphStyle.enableAutoUpdate = enableAutoUpdate;
            paragraphStyle.nextStyle = nextStyle;
            paragraphStyle.relativeOutlineLevel = relativeOutlineLevel;
            paragraphStyle.className = className;
            paragraphStyle.quickFormat = quickFormat;
            paragraphStyle.masterPageName = masterPageName;
            paragraphStyle.dataStyle = dataStyle;
            paragraphStyle.paragraphProperties = paragraphProperties.Clone();
            paragraphStyle.outlineNumberingLevel = outlineNumberingLevel;

            paragraphStyle.listStyle = listStyle;

            foreach (StyleMapping mapping in styleMappings)
            {
                paragraphStyle.styleMappings.Add(mapping.Clone());
            }

            paragraphStyle.textProperties = textProperties.Clone();

            foreach (String a in additionalAttributes)
            {
                paragraphStyle.additionalAttributes.Add(a);
            }

            return paragraphStyle;
        }

        public override String ToString()
        {
            // The unrecognised children come first, in the order Parse met them, followed by
            // paragraph and text properties; empty property strings add nothing.
            String value = "";

            for (int i = 0; i < additionalAttributes.Count; i++)
            {
                value += additionalAttributes[i];
            }

            String paragraphPropertiesString = paragraphProperties.ToString();

            if (!String.IsNullOrEmpty(paragraphPropertiesString))
            {
                value += paragraphPropertiesString;
            }

            String textPropertiesString = textProperties.ToString();

            if (!String.IsNullOrEmpty(textPropertiesString))
            {
                value += textPropertiesString;
            }

            return WriteStyle(value);
        }

        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return paragraphProperties;
            }
        }
    }
}
