/*
 * Holds the two attributes of an office-namespace o:fill element, the extension handling behavior
 * and the fill type. It reads them from a VmlReader and prints them as a self-closing o:fill tag.
 * Both values start as None and are converted from text only when present and non-empty. They are
 * left out of the output while still None. Clone copies both values.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class FillExtendedProperties : IVmlElement, IContentElement
    {
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
        private FillType type = FillType.None;

        /// <summary>
        /// Initializes a new instance of the FillExtendedProperties class.
        /// </summary>
        public FillExtendedProperties()
        { 
        }

        /// <summary>
        /// Expects the reader on an o:fill start tag and leaves it on that element's end tag, or on
        /// the same tag when it is self-closing.
        /// </summary>
        internal FillExtendedProperties(VmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(VmlReader reader)
        {
            // ext is looked up in the VML namespace, type without a namespace.
            string extensionHandlingBehaviorText = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            string fillTypeText = reader.XmlReader.GetAttribute("type");

            if (extensionHandlingBehaviorText != null && extensionHandlingBehaviorText.Length > 0)
            {
                extensionHandlingBehavior = VmlEnumConverter.ConvertToExtensionHandlingBehavior(extensionHandlingBehaviorText);
            }

            if (fillTypeText != null && fillTypeText.Length > 0)
            {
                type = VmlEnumConverter.ConvertToFillType(fillTypeText);
            }

            // Stops only on a fill node in the office namespace, so a v:fill child would not end
            // the loop; any children are passed over without being read.
            while (true)
            {
                if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list each call, as this element has no content children.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public FillExtendedProperties Clone()
        {
            return new FillExtendedProperties() { extensionHandlingBehavior = this.extensionHandlingBehavior, type = this.type };
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string fillExtendedPropertiesString = "";

            // For a default instance both checks fail and the result is <o:fill/>.
            if (extensionHandlingBehavior != Vml.ExtensionHandlingBehavior.None)
            {
                fillExtendedPropertiesString = fillExtendedPropertiesString + " extension=\"" + VmlEnumConverter.ConvertToString(extensionHandlingBehavior) + "\"";
            }

            if (type != FillType.None)
            {
                fillExtendedPropertiesString = fillExtendedPropertiesString + " type=\"" + VmlEnumConverter.ConvertToString(type) + "\"";
            }

            return "<o:fill" + fillExtendedPropertiesString + "/>";
        }

        /// <summary>
        /// An exact, case-sensitive match: only the tag name o:fill returns true, while fill
        /// without a prefix or O:fill returns false.
        /// </summary>
        internal static bool IsWord(string tagName)
        {
            if (tagName == "o:fill")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Specifies the extension handling behavior of the element.
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }

        /// <summary>
        /// Specifies a shape fill type.
        /// </summary>
        public FillType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
