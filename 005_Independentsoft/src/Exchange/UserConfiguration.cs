/*
 * Holds a named configuration with its item identifier, dictionary entries, XML text and raw
 * bytes, and converts it both ways. Parse fills the fields from a reader, and ToXml writes them
 * back as a types-namespace element string. Parse appends to the existing entries list rather than
 * replacing it. ToXml skips any part that is null, and also skips an empty list or zero-length
 * byte array, so an empty instance becomes a bare UserConfiguration element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Stores user configuration information.
    /// </summary>
    public class UserConfiguration
    {
        private UserConfigurationName name;
        private ItemId itemId;
        /// <summary>
        /// Created up front and exposed without a setter, so callers fill this same list through
        /// Entries.
        /// </summary>
        private IList<UserConfigurationDictionaryEntry> entries = new List<UserConfigurationDictionaryEntry>();
        private string xmlData;
        private byte[] binaryData;

        /// <summary>
        /// Initializes a new instance of the UserConfiguration class.
        /// </summary>
        public UserConfiguration()
        {

        }

        /// <summary>
        /// Initializes a new instance of the UserConfiguration class with the specified parameters.
        /// </summary>
        /// <param name="name">Specifies the name of the user configuration.</param>
        public UserConfiguration(UserConfigurationName name)
        {
            this.name = name;
        }

        internal UserConfiguration(XmlTextReader reader)
        {
            Parse(reader);
        }

        internal void Parse(XmlTextReader reader)
        {
            // Runs until the closing or empty UserConfiguration element in the messages namespace,
            // or end of input, while child elements are matched in the types namespace.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.UserConfigurationName && reader.NamespaceURI == Constants.NsTypes)
                {
                    name = new UserConfigurationName(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.NsTypes)
                {
                    itemId = new ItemId(reader, Constants.ItemId);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Dictionary && reader.NamespaceURI == Constants.NsTypes)
                {
                    // Collects every DictionaryEntry until the Dictionary element closes; an empty
                    // Dictionary element stops this loop on its first pass.
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.DictionaryEntry && reader.NamespaceURI == Constants.NsTypes)
                        {
                            UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry(reader);
                            entries.Add(entry);
                        }
                    } while (!(reader.LocalName == Constants.Dictionary && reader.NamespaceURI == Constants.NsTypes && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) && reader.Read());
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.XmlData && reader.NamespaceURI == Constants.NsTypes)
                {
                    xmlData = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.BinaryData && reader.NamespaceURI == Constants.NsTypes)
                {
                    string binaryString = reader.ReadString();
                    // An empty BinaryData element leaves binaryData as it was rather than setting
                    // an empty array.
                    if (binaryString != null && binaryString.Length > 0)
                    {
                        // For example, the text AQID decodes to the three bytes 1, 2, 3.
                        binaryData = Convert.FromBase64String(binaryString);
                    }
                }

            } while (!(reader.LocalName == "UserConfiguration" && reader.NamespaceURI == Constants.NsMessages && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) && reader.Read());
        }

        internal string ToXml()
        {
            // Children are written in a fixed order: name, item identifier, dictionary, XML data,
            // binary data.
            string xml = "<t:UserConfiguration>";

            if (name != null)
            {
                xml += name.ToXml();
            }

            if (itemId != null)
            {
                xml += itemId.ToXml();
            }

            // An empty list writes no Dictionary element at all, and null slots inside it are
            // skipped.
            if (entries != null && entries.Count > 0)
            {
                xml += "<t:Dictionary>";
                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i] != null)
                    {
                        xml += entries[i].ToXml();
                    }
                }

                xml += "</t:Dictionary>";
            }

            if (xmlData != null)
            {
                // Any non-null string is written, even an empty one, after
                // Util.EncodeEscapeCharacters processes it so the text is embedded inside the
                // element.
                xml+= "<t:XmlData>" + Util.EncodeEscapeCharacters(xmlData) + "</t:XmlData>";
            }

            if (binaryData != null && binaryData.Length > 0)
            {
                // The whole array is encoded, so the bytes 1, 2, 3 become AQID.
                string value = Convert.ToBase64String(binaryData, 0, binaryData.Length);
                xml += "<t:BinaryData> " + value + "</t:BinaryData>";
            }

            xml += "</t:UserConfiguration>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the name of the user configuration.
        /// </summary>
        public UserConfigurationName Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the user configuration.
        /// </summary>
        public ItemId ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// Gets dictionary entries of the user configuration.
        /// </summary>
        public IList<UserConfigurationDictionaryEntry> Entries
        {
            // The returned list is the one Parse appends to and ToXml reads, so changes made
            // through it are serialized.
            get { return entries; }
        }

        /// <summary>
        /// Gets or sets the XML data of the user configuration.
        /// </summary>
        public string XmlData
        {
            get { return xmlData; }
            set { xmlData = value; }
        }

        /// <summary>
        /// Gets or sets the binary data of the user configuration.
        /// </summary>
        public byte[] BinaryData
        {
            get { return binaryData; }
            set { binaryData = value; }
        }
    }
}
