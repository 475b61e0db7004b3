using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>  Represents an extension.
	/// </summary>
	public class Extension
	{
		/// <summary>  Represents the URI.
		/// </summary>
		public string Uri
		{
			get{return uri;}
			set{uri = value;}
		}

		/// <summary>  Gets extension content.
		/// </summary>
		public IList<IExtensionContent> Contents
		{
			get{return contents;}			
		}

		/// <summary>  Gets the first extension content or null if extension content doesn't exist.
		/// </summary>
		public IExtensionContent Content
		{
			// Only the first item is returned; any further items are reachable only through
			// Contents.
			get{if(contents.Count > 0){return contents[0];}else{return null;}}
		}

		private string uri = null;
		private IList<IExtensionContent> contents = new List<IExtensionContent>();

		/// <summary>  Default constructor.
		/// </summary>
		public Extension() : base()
		{
		}

		/// <summary>  Creates a new extension and assigns properties with the passed values.
		/// </summary>
		/// <param name="uri">Represents the URI.
		/// </param>
		/// <param name="content">Represents extension content.
		/// </param>
		public Extension(string uri, IExtensionContent content) : base()
		{
			this.uri = uri;
			
			if(content != null)
			{
				contents.Add(content);
			}
		}

		internal Extension(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			Parse(reader, factory);
		}

		private void Parse(InternalXmlReader reader, ExtensionContentFactory factory)
		{			
			string localName = "ext";

			// The reader must be on the ext start element; the uri identifies what kind of
			// extension this is.
			uri = reader.XmlReader.GetAttribute("uri");

			if(reader.XmlReader.IsEmptyElement)
			{
				reader.XmlReader.Read();
				return;
			}

			reader.XmlReader.Read();

			while(true)
			{
				if (reader.XmlReader.IsStartElement())
				{
					// Any child element is accepted as content. Creators and raw capture must both
					// leave the reader after the child, or the loop would read it again.
					contents.Add(factory == null ? new RawExtensionContent(reader) : factory.Create(reader));
				}
				else if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && reader.XmlReader.NodeType == XmlNodeType.EndElement)
				{
					reader.XmlReader.Read();
					return;
				}
				else
				{
					if (!reader.XmlReader.Read())
					{
						break;
					}
				}
			}
		}

		/// <summary>  Creates a new extension which is copy of the current extension.
		/// </summary>
		/// <returns>  Returns a new Extension.
		/// </returns>
		public Extension Clone()
		{
			Extension cloned = new Extension();
			cloned.uri = this.uri;

			foreach (IExtensionContent item in contents)
			{
				cloned.contents.Add(item.CloneContent());
			}

			return cloned;
		}
		
		public override string ToString()
		{	
			// A null uri is written as uri="".
			string xml = "<ext uri=\"" + (uri != null ? Util.EncodeEscapeCharacters(uri) : "") + "\">";

			foreach(IExtensionContent item in contents)
			{
				xml += item.ToString();
			}

			xml += "</ext>";

			return xml;
		}
	}
}
