/*
 * Reads the Permissions and Entries children of a PermissionSet element from a forward-only XML
 * reader, and writes them back out as XML text. The constructor that takes a reader fills both
 * lists through Parse, while the public constructor starts them empty for callers to fill.
 * ToString then writes only the lists that are non-empty.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class PermissionSet
	{
		private IList<Permission> permissions = new List<Permission>();
		private IList<string> entries = new List<string>();

		public PermissionSet()
		{
		}
		
		public IList<Permission> Permissions{get{return permissions;}}

		public IList<string> Entries{get{return entries;}}

		internal PermissionSet(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Advances the reader until it reaches the PermissionSet end tag or an empty PermissionSet
		/// element, so an empty element leaves both lists empty. Elements other than Permissions
		/// and Entries are skipped.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Permissions" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
				{
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == "Permission" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
							{
								// Each Permission element is handed to the Permission constructor,
								// which reads from the same reader.
								Permission permission = new Permission(reader);
								permissions.Add(permission);
							}
						}

						if(reader.LocalName == "Permissions" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement())
				{
					if (reader.LocalName == "Entries" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
					{
						// A fresh list replaces any earlier one, so if Entries appears twice only
						// the last one is kept.
						entries = new List<string>();

						while(true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "Entry" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
								{
									// ReadString takes the element's text content, so an Entry
									// with no text adds an empty string.
									string entry = reader.ReadString();
									entries.Add(entry);
								}
							}

							if (reader.LocalName == "Entries" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
				}

				if (reader.LocalName == "PermissionSet" && reader.NamespaceURI == Namespace.MSEXCHWEBSERVICES)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			// Null items are skipped, and an empty list writes no wrapper element. Entry text is
			// escaped, while permission text is appended as given.
			string retval = "";

			if(permissions != null)
			{
				if(permissions.Count > 0)
				{
					retval += "<t:Permissions>";

					for(int i = 0; i < permissions.Count; i++)
					{
						if (permissions[i] != null)
						{
							retval += permissions[i].ToString();
						}
					}

					retval += "</t:Permissions>";
				}
			}

			if(entries.Count > 0)
			{
				retval += "<t:Entries>";

				for(int i = 0; i < entries.Count; i++)
				{

					if (entries[i] != null)
					{
						retval += "<t:Entry>" + Util.EscapeXml(entries[i]) + "</t:Entry>";
					}
				}

				retval += "</t:Entries>";
			}
			
			// Only the closing tag is appended here.
			retval += "</t:PermissionSet>";
			
			return retval;
		}
	}
}
