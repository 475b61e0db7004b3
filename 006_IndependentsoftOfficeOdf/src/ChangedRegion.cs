using System.Collections.Generic;
using Independentsoft.Office.Odf.Schema;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents region of changed text in a document.
	/// </summary>
	public class ChangedRegion : IContentElement
	{
		private string id;
		private IList<IChangedRegionContent> content = new List<IChangedRegionContent>();
		private IContentElement parent;

		/// <summary> 
		/// Creates an empty ChangedRegion.
		/// </summary>
		public ChangedRegion()
		{
		}

		internal ChangedRegion(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary> 
		/// Adds deletion.
		/// </summary>
		/// <param name="deletion">Deletion.</param>
		public void Add(Deletion deletion)
		{
			content.Add(deletion);
		}

		/// <summary> 
		/// Adds insertion.
		/// </summary>
		/// <param name="insertion">Insertion.</param>
		public void Add(Insertion insertion)
		{
			content.Add(insertion);
		}

		/// <summary> 
		/// Adds format change.
		/// </summary>
		/// <param name="formatChange">FormatChange.</param>
		public void Add(FormatChange formatChange)
		{
			content.Add(formatChange);
		}

		/// <summary> 
		/// Adds change to changed region.
		/// </summary>
		/// <param name="change">Change.</param>
		public void Add(IChangedRegionContent change)
		{
			content.Add(change);
		}

		/// <summary>
		/// The id is read in the text namespace first and falls back to xml:id, so files of either
		/// form keep their id.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string startName = "changed-region";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// ODF v1.2 support
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}

			// Scans forward until this element's own end tag or self-closing start tag. Each child
			// constructor reads its own subtree before control returns here.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "insertion" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Insertion insertion = new Insertion(reader);
					content.Add(insertion);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "deletion" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Deletion deletion = new Deletion(reader);
					content.Add(deletion);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "format-change" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					FormatChange formatChange = new FormatChange(reader);
					content.Add(formatChange);
				}

				// The non-short-circuit & still gives a plain logical AND here, since both sides
				// are bool.
				if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Gets collection of all content elements.
		/// </summary>
		/// <returns>Collection of all content elements.</returns>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();

			foreach (IContentElement element in content)
			{
				// Parent links are set only when this method is called, not when content is added
				// or parsed.
				element.SetParent(this);
				list.Add(element);

				// The result is flattened depth first: each direct child comes before its own
				// descendants.
				foreach (IContentElement childElement in element.GetContentElements())
				{
					list.Add(childElement);
				}
			}

			return list;
		}

		/// <summary> 
		/// Gets parent content element.
		/// </summary>
		/// <returns>Parent content element.</returns>
		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary> 
		/// Create a copy of the ChangedRegion.
		/// </summary>
		/// <returns>A copy of the ChangedRegion.</returns>
		public ChangedRegion Clone()
		{
			ChangedRegion changedRegion = new ChangedRegion();

			foreach (IChangedRegionContent element in content)
			{
				// Children are cloned one by one so the copy shares no list or entries with the
				// original. The parent link is not copied.
				changedRegion.content.Add(element.Clone());
			}

			changedRegion.id = id;

			return changedRegion;
		}

		public override string ToString()
		{
			string startTagString = "";

			// A region without an id writes nothing at all, dropping its content too, so an
			// unnamed region does not survive a save.
			if (id==null || id.Length == 0)
			{
				return "";
			}

			if (id != null)
			{
				// The same id is written as both xml:id and text:id, so readers of either form
				// find it.
				startTagString = startTagString + " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
				startTagString = startTagString + " text:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}
			
			string tagString = "<text:changed-region" + startTagString + ">";

			for (int i = 0; i < content.Count; i++)
			{
				tagString += content[i].ToString();
			}

			tagString += "</text:changed-region>";

			return tagString;
		}

		/// <summary> 
		/// Gets collection of changed region content elements.
		/// </summary>
		public IList<IChangedRegionContent> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary> 
		/// Gets or sets ChangeRegion ID.
		/// </summary>
		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	}
}
