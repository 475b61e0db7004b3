/*
 * Holds the `config:config-item-set` groups from an ODF settings part. Parsing scans a UTF-8 XML
 * byte buffer for `office:settings` and turns each item set found inside it into a
 * `Configuration`. `ToString` wraps the serialized configurations in a fixed document header.
 * `IsEmpty` compares a string against that header plus the closing tags, so it depends on
 * `ToString` having run first.
 */
namespace Independentsoft.Office.Odf
{
    using System.Collections.Generic;
    using System.IO;

   public class Settings
    {
        IList<Configuration> configurations = new List<Configuration>();
        /// <summary>
        /// Static, so it is shared by every `Settings` instance. It stays empty until some
        /// `ToString` call fills it, and `IsEmpty` reads whatever value it holds at that moment.
        /// </summary>
        static string fileHeader = "";

        public Settings()
        {
        }

        internal Settings(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                // Reads to the end of the buffer. Item sets are collected only while inside an
                // `office:settings` element; elsewhere they are ignored.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "settings" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
                    {
                        string elementName = "settings";
                        string namespaceElement = Namespace.OFFICE;

                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-set" && reader.XmlReader.NamespaceURI == Namespace.CONFIG)
                            {
                                Configuration configource = new Configuration(reader);
                                configurations.Add(configource);
                            }

                            // The inner loop stops at the end of `office:settings`, or at once on
                            // a self-closing one. The outer `Read` then continues through the rest
                            // of the stream.
                            if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == namespaceElement && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }
            }
        }

        public Settings Clone()
        {
            Settings clone = new Settings();

            // Each configuration is cloned through its own `Clone`, so the copy's list shares no
            // `Configuration` objects with the original.
            foreach (Configuration configengine in configurations)
            {
                clone.configurations.Add(configengine.Clone());
            }

            return clone;
        }

        public override string ToString()
        {
            // Rebuilds the static header on every call, overwriting the value any other instance
            // stored.
            fileHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            fileHeader += "<office:document-settings xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:config=\"urn:oasis:names:tc:opendocument:xmlns:config:1.0\" office:version=\"1.2\">";
            fileHeader += "<office:settings>";

            string xml = fileHeader;

            for (int i = 0; i < configurations.Count; i++)
            {
                xml += configurations[i].ToString();
            }

            xml += "</office:settings></office:document-settings>";
            return xml;
        }

        /// <summary>
        /// Returns true when `value` equals the header followed directly by the closing tags, as
        /// produced by `ToString` for settings whose configurations serialize to nothing. Before
        /// any `ToString` call the header is empty, so only the bare closing tags match.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == (fileHeader + "</office:settings></office:document-settings>"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the live list; configurations added here are written by `ToString`.
        /// </summary>
        public IList<Configuration> Configurations
        {
            get { return configurations; }
        }
    }
}
