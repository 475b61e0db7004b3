/*
 * Models one script event listener. Parse reads its event name, language, macro name and xlink
 * href into four string fields, then moves the reader to the element's end. The properties edit
 * those fields, Clone copies them, and ToString writes them back as a self-closing
 * script:event-listener element. A listener with no event name writes nothing.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Events
{
    /// <summary>
    /// Represents a script event listener.
    /// </summary>
    public class ScriptEventListener : IEventListener
    {
        /// <summary>
        /// Holds the script:event-name value. While this is null or empty, ToString emits nothing
        /// at all.
        /// </summary>
        private string name;
        private string language;
        private string macroName;
        /// <summary>
        /// Holds the xlink:href value. ToString writes it, together with xlink:type="simple", only
        /// when it is non-empty.
        /// </summary>
        private string macroLocation;

        /// <summary>
        /// Creates new script event listener.
        /// </summary>
    	public ScriptEventListener()
        {

        }

        /// <summary>
        /// Used when the reader is positioned on a script:event-listener start tag; all state comes
        /// from Parse.
        /// </summary>
        internal ScriptEventListener(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "event-listener";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:script:1.0";

            // XmlReader.GetAttribute returns null for an absent attribute, so a missing value
            // stays null rather than becoming empty.
            name = reader.XmlReader.GetAttribute("event-name", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            macroName = reader.XmlReader.GetAttribute("macro-name", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            macroLocation = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");

             // Advances until the reader sits on this element's end tag. If the element is
             // self-closing, the reader stays where it is.
             while(true)
            {
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public ScriptEventListener Clone()
        {
            ScriptEventListener result = new ScriptEventListener();
            result.language = language;
            result.macroLocation = macroLocation;
            result.macroName = macroName;
            result.name = name;

            return result;
        }

        /// <summary>
        /// Gives a caller holding an IEventListener the same field-by-field copy.
        /// </summary>
        IEventListener IEventListener.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // A listener without an event name is left out of the output: an empty string is
            // returned instead of an element.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributes = "";

            if(name != null)
            {
                attributes += " script:event-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Language is always written. A null language falls back to ooo:script, while an empty
            // string is written as an empty attribute.
            attributes += " script:language=\"" + (language != null ? Util.EncodeEscapeCharacters(language) : "ooo:script") + "\"";

            // Unlike the href check below, an empty macro name still produces an empty
            // script:macro-name attribute.
            if(macroName != null)
            {
                attributes += " script:macro-name=\"" + Util.EncodeEscapeCharacters(macroName) + "\"";
            }

            if(macroLocation != null && macroLocation.Length > 0)
            {
                attributes += " xlink:type=\"simple\"";
                attributes += " xlink:href=\"" + Util.EncodeEscapeCharacters(macroLocation) + "\"";
            }
            
           return "<script:event-listener" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets value of the element's ODF event-name attribute.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Setting null or empty here makes ToString return an empty string, whatever the
                // other fields hold.
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF language attribute.
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's ODF macro-name attribute.
        /// </summary>
        public string MacroName
        {
            get
            {
                return macroName;
            }
            set
            {
                macroName = value;
            }
        }

         /// <summary>
        /// Gets or sets value of the element's ODF href attribute.
        /// </summary>
        public string MacroLocation
        {
            get
            {
                return macroLocation;
            }
            set
            {
                macroLocation = value;
            }
        }
    }
}
