/*
 * Holds the scripts and event listeners of an office:scripts element, read from ODF XML and
 * written back to it. The reader constructor consumes the element: each office:script child
 * becomes a Script, and each script:event-listener inside office:event-listeners becomes a
 * ScriptEventListener. Reading stops at the scripts end tag or a self-closing scripts tag.
 * ToString writes both lists back in that order, and Clone copies each item through its own Clone.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the document level scripts. 
	/// </summary>
	public class OfficeScripts
    {
        /// <summary>
        /// Set to true only by parsing or through IsPresent. A default-constructed instance starts
        /// as false.
        /// </summary>
        private bool present;
        private IList<Script> scripts = new List<Script>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();

        public OfficeScripts()
        {
        }

        internal OfficeScripts(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the office:scripts start tag, and advances it one node at a
        /// time until the matching end.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "scripts";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

            present = true;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "script" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    Script item = new Script(reader);
                    scripts.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Inner loop over office:event-listeners: only listeners in the script
                    // namespace are kept, and all other nodes are read past.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener item = new ScriptEventListener(reader);
                            eventListeners.Add(item);
                        }

                        // A self-closing event-listeners tag must also end the loop; otherwise
                        // reading would continue past the container.
                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)) 
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // A self-closing office:scripts tag ends parsing at once, leaving both lists
                // empty.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)) 
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public OfficeScripts Clone()
        {
            OfficeScripts copy = new OfficeScripts();
            copy.present = this.present;

            foreach (Script member in this.scripts)
            {
                copy.scripts.Add(member.Clone());
            }

            foreach (IEventListener member in this.eventListeners)
            {
                copy.eventListeners.Add(member.Clone());
            }

            return copy;
        }

        /// <summary>
        /// The event-listeners wrapper is written only when there is at least one listener. Each
        /// item supplies its own XML through ToString.
        /// </summary>
        public override string ToString()
        {
            string xml = "<office:scripts>";

            if (scripts.Count > 0)
            {
                for (int i = 0; i < scripts.Count; i++)
                {
                    xml += (scripts[i]).ToString();
                }
            }

            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += (eventListeners[i]).ToString();
                }

                xml += "</office:event-listeners>";
            }

            xml += "</office:scripts>";

            return xml;
        }

        internal bool IsPresent
        {
            get
            {
              return this.present;
            }
            set
            {
                this.present = value;
            }
        }

        /// <summary>
        /// Returns the live list, so added or removed scripts change what ToString writes.
        /// </summary>
        public IList<Script> Scripts
        {
            get
            {
              return this.scripts;
            }
        }
        
        public IList<IEventListener> EventListeners
        {
            get
            {
              return this.eventListeners;
            }
        }
    }
}
