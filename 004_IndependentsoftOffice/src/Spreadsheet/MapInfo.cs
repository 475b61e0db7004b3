/*
 * Holds a spreadsheet's XML map information: a list of schemas, a list of maps and a
 * selection-namespaces string. The internal constructor parses a byte buffer with one shared
 * reader, passing each Schema and Map start element in the Util.S namespace to that type's
 * constructor. ToString writes the content back as MapInfo XML, and Clone builds a deep copy.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class MapInfo
    {
        private IList<Map> maps = new List<Map>();

        private string namespaces;
        private IList<Schema> schemas = new List<Schema>();

        public MapInfo()
        {
        }

        internal MapInfo(byte[] buffer)
        {
            Parse(buffer);
        }

        /// <summary>
        /// Schema and Map each consume their own element through the shared reader, except a
        /// self-closing Map, so Read is called here only on other nodes and after such a Map.
        /// Calling it after them too would skip a sibling.
        /// </summary>
        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                // Read once, from the node the reader is on when created, before the loop moves
                // it.
                namespaces = reader.XmlReader.GetAttribute("SelectionNamespaces");

                // Nodes other than Schema or Map start elements in this namespace, such as end
                // tags and text, are stepped over one at a time until end of file.
                while (!reader.XmlReader.EOF)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Schema" &&
                        reader.XmlReader.NamespaceURI                                  == Util.S)
                    {
                        Schema schema = new Schema(reader);
                        schemas.Add(schema);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Map" &&
                             reader.XmlReader.NamespaceURI                                    == Util.S)
                    {
                        // Captured before the Map constructor runs, because afterwards the reader
                        // may sit on a different node.
                        bool emptyMap = reader.XmlReader.IsEmptyElement;
                        Map map = new Map(reader);
                        maps.Add(map);

                        // The check matches only when the reader is still on a self-closing Map,
                        // so one Read moves past it and the loop keeps moving forward.
                        if (emptyMap && reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Map" &&
                            reader.XmlReader.IsEmptyElement)
                        {
                            reader.XmlReader.Read();
                        }
                    }
                    else
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }

        public MapInfo Clone()
        {
            // The namespaces string is shared with the copy, while each map and schema is cloned.
            MapInfo copy = new MapInfo();

            copy.namespaces = namespaces;

            foreach (Map item in maps)
            {
                copy.maps.Add(item.Clone());
            }

            foreach (Schema item in schemas)
            {
                copy.schemas.Add(item.Clone());
            }

            return copy;
        }

        public override string ToString()
        {
            string attributesValue = "";

            // Numbers go only to schemas with a namespace, so namespaces "a", null, "b" give
            // xmlns:ns1='a' xmlns:ns2='b'.
            int namespaceOrder = 1;

            string namespacesValue = "";
            for (int i = 0; i < schemas.Count; i++)
            {
                if (schemas[i].Namespace != null)
                {
                    namespacesValue += " xmlns:ns" + namespaceOrder++ + "='" + schemas[i].Namespace + "'";
                }
            }

            // Written even when empty, and built from the schemas rather than from the stored
            // Namespaces value.
            attributesValue = attributesValue + " SelectionNamespaces=\"" + namespacesValue.Trim() + "\"";

            string stringValue =
                "<MapInfo xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + attributesValue + ">";

            // Schemas are written before maps, each by its own ToString, whatever order they were
            // parsed in.
            for (int i = 0; i < schemas.Count; i++)
            {
                stringValue += schemas[i];
            }

            for (int i = 0; i < maps.Count; i++)
            {
                stringValue += maps[i];
            }

            stringValue += "</MapInfo>";

            return stringValue;
        }

        /// <summary>
        /// Returns the live list, so items added here show up in ToString and Clone.
        /// </summary>
        public IList<Map> Maps => maps;

        public IList<Schema> Schemas => schemas;

        public string Namespaces
        {
            get => namespaces;
            set => namespaces = value;
        }
    }
}
