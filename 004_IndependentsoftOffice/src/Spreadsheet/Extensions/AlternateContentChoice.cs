/*
 * Holds one mc:Choice branch: its Requires attribute, the namespace URIs its prefixes resolve to
 * in the source, and its child elements as extension contents. Parsing resolves each prefix while
 * the reader still sits on the Choice tag, then builds each child through the factory, or as raw
 * XML when no factory is given. ToString writes those resolved xmlns declarations back onto
 * mc:Choice so the Requires prefixes stay bound when the fragment is emitted.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>  Represents an extension content.
	/// </summary>
	public class AlternateContentChoice
	{
		/// <summary>  Represents list of required namespaces.
		/// </summary>
		public IList<KeyValuePair<string, string>> RequiredNamespaces
		{
			get{return requiredNamespaces;}			
		}

		/// <summary>  Represents list of extension contents.
		/// </summary>
		public IList<IExtensionContent> Contents
		{
			get{return contents;}			
		}

		/// <summary>  Gets or sets the required namespace prefixes.
		/// </summary>
		public string Requires
		{
			get{return requires;}
			set{requires = value;}
		}

		private string requires = null;
		private IList<KeyValuePair<string,string>> requiredNamespaces = new List<KeyValuePair<string,string>>();
		private IList<IExtensionContent> contents = new List<IExtensionContent>();

		/// <summary>  Default constructor.
		/// </summary>
		public AlternateContentChoice() : base()
		{
		}

		internal AlternateContentChoice(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			Parse(reader, factory);
		}

		private void Parse(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			requires = reader.XmlReader.GetAttribute("Requires");

			if (requires != null)
			{
				// Prefixes are split on spaces and tabs; for example "x14 x15" yields two entries,
				// and a prefix the reader cannot resolve is left out of RequiredNamespaces but
				// still stays in Requires.
				string[] namespaceElements = requires.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

				foreach (string item in namespaceElements)
				{
					string ns = reader.XmlReader.LookupNamespace(item);

					if (ns != null)
					{
						requiredNamespaces.Add(new KeyValuePair<string, string>(item, ns));
					}
				}
			}

			if (reader.XmlReader.IsEmptyElement)
			{
				reader.XmlReader.Read();
				return;
			}

			reader.XmlReader.Read();

			while (true)
			{
				// Every child start element becomes one content; both RawExtensionContent and the
				// factory move the reader past it, so the loop then sees the next sibling or the
				// Choice end tag.
				if (reader.XmlReader.IsStartElement())
				{
					contents.Add(factory == null ? new RawExtensionContent(reader) : factory.Create(reader));
				}
				else if (reader.XmlReader.LocalName == "Choice" && reader.XmlReader.NamespaceURI == AlternateContent.Namespace && reader.XmlReader.NodeType == XmlNodeType.EndElement)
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

		/// <summary>  Creates a new alternate content choice which is copy of the current alternate content choice.
		/// </summary>
		/// <returns>  Returns a new AlternateContentChoice.
		/// </returns>
		public AlternateContentChoice Clone()
		{
			AlternateContentChoice cloned = new AlternateContentChoice();
			cloned.requires = this.requires;

			foreach (KeyValuePair<string, string> item in requiredNamespaces)
			{
				cloned.requiredNamespaces.Add(item);
			}

			foreach (IExtensionContent item in contents)
			{
				cloned.contents.Add(item.CloneContent());
			}

			return cloned;
		}
		
		public override string ToString()
		{
			// Only prefixes that resolved during parsing get an xmlns declaration; a Requires
			// string set by hand without matching RequiredNamespaces entries is written with its
			// prefixes undeclared.
			string xmlns = "";

			foreach (KeyValuePair<string, string> item in requiredNamespaces)
			{
				xmlns += " xmlns:" + item.Key + "=\"" + item.Value + "\"";
			}

			string namespaces = "";

			if (requires != null)
			{
				namespaces += " Requires=\"" + Util.EncodeEscapeCharacters(requires) + "\"";
			}
			
			// The mc prefix is not declared here; it relies on the declaration written by the
			// enclosing AlternateContent.ToString.
			string xml = "<mc:Choice" + xmlns + namespaces + ">";

			foreach (IExtensionContent item in contents)
			{
				xml += item.ToString();
			}

			xml += "</mc:Choice>";

			return xml;
		}
	}
}
