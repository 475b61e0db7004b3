using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// This element specifies that script should be invoked when an event occurs.
    /// </summary>
    public class ScriptEventListener : IEventListener
    {
        /// <summary>
        /// Initializes a new instance of the ScriptEventListener class.
        /// </summary>
        public ScriptEventListener()
        {
        }

        /// <summary>
        /// Builds a listener from the reader positioned on a script:event-listener start tag.
        /// </summary>
        internal ScriptEventListener(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            name = reader.GetAttribute("event-name", OdfNamespace.SCRIPT);
            language = reader.GetAttribute("language", OdfNamespace.SCRIPT);
            macroName = reader.GetAttribute("macro-name", OdfNamespace.SCRIPT);
            // The macro location comes from the xlink:href attribute, not from the script
            // namespace.
            macroLocation = reader.GetAttribute("href", OdfNamespace.XLINK);

            // Skips child content until the reader is on the closing script:event-listener tag or
            // the self-closing tag. A missing closing tag keeps the reader going with no
            // end-of-stream check.
            while (true)
            {
                if (reader.LocalName == "event-listener" && reader.NamespaceURI == OdfNamespace.SCRIPT)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                reader.Read();
            }
        }

        public ScriptEventListener Clone()
        {
            ScriptEventListener clone = new ScriptEventListener();

            clone.language = language;
            clone.macroLocation = macroLocation;
            clone.macroName = macroName;
            clone.name = name;

            return clone;
        }

        /// <summary>
        /// The explicit interface member lets callers working through IEventListener get a copy.
        /// The public Clone keeps the concrete return type.
        /// </summary>
        IEventListener IEventListener.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Writes a self-closing element, so children skipped during parsing are not kept. Null
        /// fields are omitted, and values are passed through OdfUtility.ParseString before they are
        /// placed inside the quotes.
        /// </summary>
        public override String ToString()
        {
            String xml = "";

            if (name != null)
            {

                xml = xml + " script:event-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (language != null)
            {

                xml = xml + " script:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (macroName != null)
            {

                xml = xml + " script:macro-name=\"" + Util.EncodeEscapeCharacters(macroName) + "\"";
            }

            if (macroLocation != null)
            {

                xml = xml + " xlink:href=\"" + Util.EncodeEscapeCharacters(macroLocation) + "\"";
            }

            return "<script:event-listener" + xml + "/>";
        }

        /// <summary>
        /// Gets or sets the event name. The accepted event names are the same as those for an attribute on a UI element.
        /// </summary>
        public String Name
        {
            get
            { return name; }
            set
            { name = value; }
        }

        /// <summary>
        /// Gets or sets the programming language that is used. The format of the string is defined by the script language used.
        /// </summary>
        public String Language
        {
            get
            { return language; }
            set
            { language = value; }
        }

        /// <summary>
        /// Gets or sets the name of a macro that is invoked when the event occurs.
        /// </summary>
        public String MacroName
        {
            get
            { return macroName; }
            set
            { macroName = value; }
        }

        /// <summary>
        /// Specifies that a macro is external, that is, not in this document and identifies the library where the macro named by the macro-name attribute can be found
        /// </summary>
        public String MacroLocation
        {
            get
            { return macroLocation; }
            set
            { macroLocation = value; }
        }

        private String name = null;
        private String language = null;
        private String macroName = null;
        private String macroLocation = null;
    }
}
