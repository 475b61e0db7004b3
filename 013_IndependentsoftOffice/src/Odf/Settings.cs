/*
 * Parses settings XML bytes into a list of Configuration objects, one for each
 * config:config-item-set inside office:settings, and writes them back as XML. Clone deep-copies
 * through Configuration.Clone. ToString also stores its opening tag in a static field that Compare
 * reads, so Compare's result depends on whether any ToString call has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents settings of office document.
    /// </summary>
    public class Settings
    {
        private IList<Configuration> configurations = new List<Configuration>();

        /// <summary>
        /// Gets configurations.
        /// </summary>
        public IList<Configuration> Configurations
        {
            get { return configurations; }
        }

        /// <summary>
        /// Creates a new empty settings.
        /// </summary>
        public Settings()
        {

        }

        internal Settings(byte[] content)
        {            
            Parse(content);
        }

        private void Parse(byte[] content)
        {
            // The stream is disposed in the finally block even when parsing throws.
            System.IO.MemoryStream stream = new System.IO.MemoryStream(content);
            
            try
            {
                ResponseParser parser = new ResponseParser(stream);
                XmlReader reader = parser.XmlReader;

                // Scans the whole document, and nodes outside office:settings are skipped. After
                // the settings element ends, this loop keeps reading to the end of input.
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "settings" && reader.NamespaceURI == Namespace.OFFICE)
                        {
                            // Stops at the closing settings tag or at a self-closing
                            // <office:settings/>. The self-closing form adds no configurations.
                            while (!(reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "settings" && reader.NamespaceURI == Namespace.OFFICE) &&
                                (!(reader.IsEmptyElement && reader.LocalName == "settings" && reader.NamespaceURI == Namespace.OFFICE)))
                            {
                                if(reader.IsStartElement())
                                {
                                    if (reader.LocalName == "config-item-set" && reader.NamespaceURI == Namespace.CONFIG)
                                    {
                                        // Configuration is handed the same shared parser while it
                                        // is positioned on the config-item-set start tag. The Read
                                        // below then moves on from wherever the parser is left.
                                        Configuration configuration = new Configuration(parser);
                                        configurations.Add(configuration);
                                    }
                                }

                                // Reading one node on every pass keeps the inner loop moving
                                // toward the settings end tag.
                                reader.Read();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a copy of the settings.
        /// </summary>
        /// <returns>Copy of the settings.</returns>
        public Settings Clone()
        {
            Settings settings = new Settings();

            foreach (Configuration configuration in this.configurations)
            {
                settings.configurations.Add(configuration.Clone());
            }

            return settings;
        }

        /// <summary>
        /// Returns a String representation of the settings's xml representation.
        /// </summary>
        /// <returns>A String representation of the settings's xml representation.</returns>
        public override string ToString()
        {
            // The static field is shared by every Settings instance, and each ToString call sets
            // it to "<office:settings>".
            headerString = "";
            headerString += "<office:settings>";

            string result = headerString;

            if (configurations != null)
            {
                for (int i = 0; i < configurations.Count; i++)
                {
                    result += configurations[i].ToString();
                }
            }

            result += "</office:settings>";

            return result;
        }

        private static string headerString = "";

        /// <summary>
        /// After any ToString call, this is true only for exactly
        /// "&lt;office:settings&gt;&lt;/office:settings&gt;", which is the output of a settings
        /// object with no configurations. Before any call headerString is "", so only
        /// "&lt;/office:settings&gt;" matches.
        /// </summary>
        internal static bool Compare(string xml)
        {
            if (xml == headerString + "</office:settings>")
            {
                return true;
            }

            return false;
        }
    }
}
