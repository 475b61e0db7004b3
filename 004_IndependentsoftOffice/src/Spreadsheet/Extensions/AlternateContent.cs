/*
 * Reads and writes an mc:AlternateContent block in the markup-compatibility namespace. Each Choice
 * child is parsed into an AlternateContentChoice and receives the same content factory, while the
 * Fallback child is kept verbatim as its outer XML. ToString rebuilds the block with all choices
 * first and the fallback last, so the output order need not match the source order. Clone copies
 * the choices deeply and the fallback string as it is.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>  Represents an extension content.
	/// </summary>
	public class AlternateContent
	{
		/// <summary>  Represents list of alternate content choices.
		/// </summary>
		public IList<AlternateContentChoice> Choices
		{
			get{return choices;}			
		}

		/// <summary>  Gets or sets the XML.
		/// </summary>
		public string FallbackXml
		{
			get{return fallbackXml;}
			set{fallbackXml = value;}
		}

		internal const string Namespace = "http://schemas.openxmlformats.org/markup-compatibility/2006";
		private string fallbackXml = null;
		private IList<AlternateContentChoice> choices = new List<AlternateContentChoice>();

		/// <summary>  Default constructor.
		/// </summary>
		public AlternateContent() : base()
		{
		}

		internal AlternateContent(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			Parse(reader, factory);
		}

		/// <summary>
		/// Expects the reader on the AlternateContent start tag and leaves it just past the
		/// matching end tag; an empty element is skipped with a single Read. Unknown nodes are
		/// stepped over one Read at a time, and the loop also ends if the reader runs out of input.
		/// </summary>
		private void Parse(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			if (reader.XmlReader.IsEmptyElement)
			{
				reader.XmlReader.Read();
				return;
			}

			reader.XmlReader.Read();

			while (true)
			{
				if (reader.XmlReader.IsStartElement("Choice", Namespace))
				{
					choices.Add(new AlternateContentChoice(reader, factory));
				}
				else if (reader.XmlReader.IsStartElement("Fallback", Namespace))
				{
					// ReadOuterXml itself advances the reader past the Fallback element, so no
					// extra Read follows; a second Fallback would replace the first.
					fallbackXml = reader.XmlReader.ReadOuterXml();
				}
				else if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.NodeType == XmlNodeType.EndElement)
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

		/// <summary>  Creates a new extension content which is copy of the current extension content.
		/// </summary>
		/// <returns>  Returns a new AlternateContent.
		/// </returns>
		public AlternateContent Clone()
		{
			AlternateContent cloned = new AlternateContent();
			cloned.fallbackXml = this.fallbackXml;
						
			foreach(AlternateContentChoice item in choices)
			{
				cloned.choices.Add(item.Clone());
			}

			return cloned;
		}
		
		public override string ToString()
		{	
			string xml = "<mc:AlternateContent xmlns:mc=\"" + Namespace + "\">";

			foreach (AlternateContentChoice item in choices)
			{
				xml += item.ToString();
			}
						
			// A null or empty fallback writes nothing, so the block then holds only the choices.
			if (fallbackXml != null && fallbackXml.Length > 0)
			{
				xml += fallbackXml;
			}

			xml += "</mc:AlternateContent>";

			return xml;
		}
	}
}
