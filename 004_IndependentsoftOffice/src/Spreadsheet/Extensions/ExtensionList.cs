using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
	public class ExtensionList
	{
		/// <summary>  Represents the list of extensions.
		/// </summary>
		public IList<Extension> Extensions
		{
			get{return extensions;}			
		}

		/// <summary>  Returns the number of extensions.
		/// </summary>
		public int Count
		{
			get{return extensions.Count;}
		}

		private bool loaded = false;
		private IList<Extension> extensions = new List<Extension>();

		/// <summary>  Default constructor.
		/// </summary>
		public ExtensionList() : base()
		{
		}
		
		internal ExtensionList(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			Parse(reader, factory);
		}

		private void Parse(InternalXmlReader reader, ExtensionContentFactory factory)
		{
			// Marks that an extLst was present in the source, even if it was empty, so ToString
			// can write it back.
			loaded = true;

			if (reader.XmlReader.IsEmptyElement)
			{
				reader.XmlReader.Read();
				return;
			}
			
			reader.XmlReader.Read();

			while (true)
			{
				if (reader.XmlReader.IsStartElement("ext", Util.S))
				{
					extensions.Add(new Extension(reader, factory));
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S && reader.XmlReader.NodeType == XmlNodeType.EndElement)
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

		/// <summary>  Creates a new extension list which is copy of the current extension list.
		/// </summary>
		/// <returns>  Returns a new ExtensionList.
		/// </returns>
		public ExtensionList Clone()
		{
			ExtensionList cloned = new ExtensionList();
			cloned.loaded = this.loaded;

			foreach(Extension item in extensions)
			{
				cloned.extensions.Add(item.Clone());
			}

			return cloned;
		}
		
		public override string ToString()
		{
			if (extensions.Count == 0)
			{
				// Returns nothing for a list that never came from a file, but writes <extLst/> for
				// one that was loaded empty, so the element is preserved on a round trip.
				if (!loaded)
				{
					return "";
				}

				return "<extLst/>";
			}

			string xml = "<extLst>";

			foreach(Extension item in extensions)
			{
				xml += item.ToString();
			}			

			xml += "</extLst>";

			return xml;
		}
	}
}
