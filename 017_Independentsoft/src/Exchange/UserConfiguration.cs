/*
 * Models a stored user configuration (its name, item id, dictionary entries, XML text and binary
 * payload) and converts it between XML and objects. Parse reads forward through a
 * UserConfiguration element and hands each known child to the matching type's reader constructor.
 * It collects the Entry elements of the Dictionary in document order. ToXml writes the same parts
 * back out as a t:-prefixed fragment. Callers can also build an instance by hand through the
 * constructors and setters before serializing it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents a user configuration object.
	///</summary>
	public class UserConfiguration
	{
		private UserConfigurationName name;
		private ItemId itemId;
		/// <summary>
		/// Initialised here and never reassigned, so Entries always hands out this same list, and
		/// parsed entries can be appended at once.
		/// </summary>
		private List<UserConfigurationDictionaryEntry> dictionary = new List<UserConfigurationDictionaryEntry>();
		private string xmlData;
		/// <summary>
		/// ToXml leaves out both a null array and an empty one.
		/// </summary>
		private byte[] binaryData;

		///<summary>
		/// Constructor for a new UserConfiguration object.
		///</summary>
		public UserConfiguration()
		{

		}

		///<summary>
		/// Constructor for a new UserConfiguration object.
		///</summary>
		///<param name="name">The name of the UserConfigurationName.</param>
		public UserConfiguration(UserConfigurationName name)
		{
			this.name = name;
		}

		internal UserConfiguration(XmlTextReader reader)
		{
			Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            UserConfigurationDictionaryEntry entry = new UserConfigurationDictionaryEntry();

            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "UserConfigurationName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        name = new UserConfigurationName(reader);
                    }
                    else if (reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        itemId = new ItemId(reader, "ItemId");
                    }
                    else if (reader.LocalName == "Dictionary" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // This inner loop consumes the whole Dictionary element, so its Entry
                        // children are not seen by the outer loop. It ends on the Dictionary end
                        // tag or a self-closing Dictionary, and the outer Read then moves past it.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    entry = new UserConfigurationDictionaryEntry(reader);
                                    // Entries are appended in document order, so ToXml later
                                    // writes them back in the same order.
                                    dictionary.Add(entry);
                                }
                            }

                            if (reader.LocalName == "Dictionary" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                    }
                    else if (reader.LocalName == "XmlData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        xmlData = reader.ReadString();
                    }
                    else if (reader.LocalName == "BinaryData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string value = reader.ReadString();

                        if(value != null)
                        {
                            // Empty text leaves binaryData null. Any other text must be valid
                            // Base64, or Convert.FromBase64String throws a FormatException.
                            if (value.Length > 0)
                            {
                                binaryData = Convert.FromBase64String(value);
                            }
                        }                            
                    }
                }

                if (reader.LocalName == "UserConfiguration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Builds the fragment by string concatenation in a fixed order: name, item id, dictionary,
		/// XML data, binary data. Null parts are skipped.
		/// </summary>
		internal string ToXml()
		{
			string xml = "<t:UserConfiguration>";
			
			if(name != null)
			{
				xml += name.ToXml();
			}

			if (itemId != null)
			{
				xml += itemId.GetItemString();
			}

			// A Dictionary element is written only when there is at least one entry; null list
			// items are skipped rather than written.
			if (dictionary != null && dictionary.Count > 0)
			{
				xml += "<t:Dictionary>";

				for (int i = 0; i < dictionary.Count; i++)
				{
					if (dictionary[i] != null)
					{
						xml += dictionary[i].ToXml();
					}
				}

				xml += "</t:Dictionary>";
			}

			if (xmlData != null)
			{
				// The text is escaped so that it travels as element text instead of being read as
				// child markup.
				xml += "<t:XmlData>" + Util.EscapeXml(xmlData) + "</t:XmlData>";
			}

			if (binaryData != null && binaryData.Length > 0)
			{
				// The bytes are encoded as Base64; for example, the bytes {1, 2, 3} become "AQID".
				string value = Convert.ToBase64String(binaryData, 0, binaryData.Length);

				xml += "<t:BinaryData>" + value + "</t:BinaryData>";
			}

			xml += "</t:UserConfiguration>";

			return xml;
		}

		///<summary>
		/// Indicates the name of the configuration.
		///</summary>
		public UserConfigurationName Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		///<summary>
		/// Gets the item ID of the configuration.
		///</summary>
		public ItemId ItemId
		{
			get
			{
				return itemId;
			}
			set
			{
				itemId = value;
			}
		}

		///<summary>
		/// Gets the dictionary entires of the configuration.
		///</summary>
		public IList<UserConfigurationDictionaryEntry> Entries
		{
			// Returns the backing list itself, not a copy, so adding or removing entries through
			// it changes what ToXml writes.
			get
			{
				return dictionary;
			}
		}

		///<summary>
		/// Gets or sets the XML data of the configuration.
		///</summary>
		public string XmlData
		{
			get
			{
				return xmlData;
			}
			set
			{
				xmlData = value;
			}
		}

		///<summary>
		/// Gets or sets the binary data of the configuration.
		///</summary>
		public byte[] BinaryData
		{
			get
			{
				return binaryData;
			}
			set
			{
				binaryData = value;
			}
		}
	}
}
