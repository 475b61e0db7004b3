/*
 * Holds an office:change-info element: an optional creator, an optional date and a list of
 * paragraphs, read from XML by the internal constructor and written back as markup by ToString.
 * Parse starts with the reader on the opening tag, walks node by node picking out dc:creator,
 * dc:date and text:p children, and stops on the closing change-info tag without reading past it.
 * The date is kept both parsed and as its original text, so a parsed date string is written back
 * unchanged until the Date setter replaces it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Schema;
using System.Globalization;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents change information. Element is contained in an changed-region element.
	/// </summary>
	public class ChangeInfo : IContentElement
	{
		private string creator;
		private DateTime date;
		/// <summary>
		/// Original dc:date text; when it is non-empty, ToString writes it instead of formatting
		/// the date field.
		/// </summary>
		private string dateVerbatim;
		private IList<Paragraph> paragraphs = new List<Paragraph>();
		private IContentElement parent;

		/// <summary> 
		/// Creates an empty ChangeInfo.
		/// </summary>
		public ChangeInfo()
		{
		}

		internal ChangeInfo(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "change-info";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

			while (true)
			{
				// The Paragraph constructor reads from the same reader, so the loop carries on
				// from whatever node that constructor leaves the reader on.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph paragraph = new Paragraph(reader);
					paragraphs.Add(paragraph);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "creator" && reader.XmlReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
				{
					creator = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
				{
					string value = reader.ReadString();

					// A missing or empty date leaves date at DateTime.MinValue and dateVerbatim
					// null, so ToString writes no dc:date element at all.
					if (value != null && value.Length > 0)
					{
						date = Util.ParseDate(value);
						dateVerbatim = value;
					}
				}

				// Checked on every node, the opening tag included, so an empty change-info element
				// ends parsing on the first pass; nodes matching nothing fall through to Read and
				// are skipped.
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

			foreach (IContentElement element in paragraphs)
			{
				// Side effect: each paragraph's parent is set to this instance, and the result is
				// in pre-order, each paragraph followed by everything its own GetContentElements
				// returns.
				element.SetParent(this);
				list.Add(element);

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
		/// Create a copy of the ChangeInfo.
		/// </summary>
		/// <returns>A copy of the ChangeInfo.</returns>
		public ChangeInfo Clone()
		{
			// The copy gets cloned paragraphs but no parent, since parent is not copied.
			ChangeInfo changeInfo = new ChangeInfo();

			changeInfo.creator = creator;
			changeInfo.date = date;
			changeInfo.dateVerbatim = dateVerbatim;

			foreach (Paragraph paragraph in paragraphs)
			{
				changeInfo.paragraphs.Add(paragraph.Clone());
			}

			return changeInfo;
		}

		public override string ToString()
		{
			string tagString = "<office:change-info>";

			if (creator != null)
			{
				tagString = tagString + "<dc:creator>" + Util.EncodeEscapeCharacters(creator) + "</dc:creator>";
			}

			if (dateVerbatim != null && dateVerbatim.Length > 0)
			{
				tagString = tagString + "<dc:date>" + Util.EncodeEscapeCharacters(dateVerbatim) + "</dc:date>";
			}
			else if (date.CompareTo(DateTime.MinValue) > 0)
			{
				tagString = tagString + "<dc:date>" + date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</dc:date>";
			}

			for (int i = 0; i < paragraphs.Count; i++)
			{
				tagString += paragraphs[i].ToString();
			}

			tagString += "</office:change-info>";

			return tagString;
		}

		/// <summary> 
		/// Gets collection of paragraphs.
		/// </summary>
		public IList<Paragraph> Paragraphs
		{
			get
			{
				return paragraphs;
			}
		}


		/// <summary> 
		/// Gets or sets creator.
		/// </summary>
		public string Creator
		{
			get
			{
				return creator;
			}
			set
			{
				creator = value;
			}
		}

		/// <summary> 
		/// Gets or sets date.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
				// Clearing the verbatim text makes ToString format the new value instead of
				// repeating the parsed string.
				dateVerbatim = null;
			}
		}
	}
}
