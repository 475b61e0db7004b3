using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represent an item in a list. Represents the &lt;text:list-item&gt; element.
	/// </summary>
	public class ListItem : IContentElement
	{
		private IContentElement parent;

		private IList<ITextContent> content = new List<ITextContent>();

		private int startValue = -1;

		/// <summary>
		/// Creates new ListItem.
		/// </summary>
		public ListItem()
		{
		}

		internal ListItem(OdfXmlTextReader reader)
		{
			ParseStartElement( reader);
		} 
		
		/// <summary>
		/// Adds paragraph.
		/// </summary>
		/// <param name="paragraph">A paragraph to add</param> 
		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}

		/// <summary>
		/// Adds heading.
		/// </summary>
		/// <param name="heading">A heading to add</param> 
		public void Add(Heading heading)
		{
			content.Add(heading);
		}

		/// <summary>
		/// Adds list.
		/// </summary>
		/// <param name="list">A list to add</param> 
		public void Add(List list)
		{
			content.Add(list);
		}

		private void ParseStartElement( OdfXmlTextReader reader)
		{
			// start-value is optional. Without it, or when it is empty, the item keeps -1, which
			// means "not set".
			string val = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (val != null && val.Length > 0)
			{
				// Int32.Parse throws FormatException or OverflowException on a non-numeric or
				// out-of-range value, which aborts loading the item.
				startValue = Int32.Parse(val);
			}

			while (true)
			{
				// Same dispatch as in ListHeader. Child constructors consume their own markup, and
				// unknown elements are skipped node by node.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Heading heading = new Heading(reader);
					content.Add(heading);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List list = new List(reader);
					content.Add(list);
				}

				// Ends on this item's end tag, or on an empty <text:list-item/>. A nested
				// list-item belongs to a child list and ends inside that list's parse.
				if (reader.XmlReader.LocalName == "list-item" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Pre-order flattening. The parent of each direct child is set to this item as a side
		/// effect.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();
			foreach (ITextContent element in content)
			{
				IContentElement parentElement = element;
				parentElement.SetParent(this);
				elements.Add(parentElement);

				foreach (IContentElement childElement in parentElement.GetContentElements())
				{
					elements.Add(childElement);
				}
			}

			return elements;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary> 
		/// Creates new ListItem, that is copy of current ListItem.
		/// </summary>
		/// <returns>ListItem</returns>
		public ListItem Clone()
		{
			// Clones the children and copies startValue. Parent is not carried over.
			ListItem listItem = new ListItem();

			foreach (ITextContent item in this.content)
			{
				listItem.content.Add(item.Clone());
			}

			listItem.startValue = this.startValue;

			return listItem;
		}

		public override string ToString()
		{
			string str = "";

			// Only values of 0 or more are written. With -1, or any negative value set through
			// StartValue, the attribute is omitted. For example, 3 gives <text:list-item
			// text:start-value="3">.
			if (this.startValue > -1)
			{
				str += "<text:list-item text:start-value=\"" + this.startValue.ToString() + "\">";
				
			}
			else
			{
				str += "<text:list-item>";
			}

			for (int i = 0; i < content.Count; i++)
			{
				str += content[i].ToString();
			}

			str += "</text:list-item>";

			return str;
		}


		/// <summary>
		/// Gets list of text contents in list item.
		/// </summary>
		/// <value>A list of text contents</value>
		public IList<ITextContent> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// Gets or sets start value of list item.
		/// </summary>
		/// <value>A start value to place this item in sequence</value>
		public int StartValue
		{
			get
			{
				return startValue;
			}
			set
			{
				startValue = value;
			}
		}
	}
}
