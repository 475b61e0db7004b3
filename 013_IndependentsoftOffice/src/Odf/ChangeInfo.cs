/*
 * Holds the metadata of a tracked change, namely author, timestamp and any paragraphs inside
 * office:change-info. Parse walks the child nodes, turning text:p elements into Paragraph objects
 * and reading the text of dc:creator and dc:date. ToString writes these back in a fixed order:
 * creator, then date, then paragraphs. GetContentElements exposes the paragraphs and their
 * descendants and sets this object as each paragraph's parent. Clone copies creator and date and
 * clones each paragraph.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Odf
{
	public class ChangeInfo : IContentElement
	{
        private IList<Paragraph> paragraphs = new List<Paragraph>();
		private string creator;
		private DateTime date;
		private IContentElement parent;

		public ChangeInfo()
		{
		}

		internal ChangeInfo(XmlInteractor reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass first handles a recognised child at the current node. It then checks for the
		/// closing office:change-info tag or a self-closing node, and only then reads the next
		/// node, so a child constructor that has already moved the reader is followed by the same
		/// end checks.
		/// </summary>
		private void Parse(XmlInteractor reader)
		{
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "p" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    paragraphs.Add(paragraph);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "creator" && reader.Reader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
                {
                    creator = reader.GetElementText();
                }
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "date" && reader.Reader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
				{
					string value = reader.GetElementText();

					// A missing or empty dc:date leaves date at DateTime.MinValue, which ToString
					// treats as unset.
					if (value != null && value.Length > 0)
					{
						date = Util.ParseDateTime(value);
					}
				}

                if (reader.Reader.LocalName == "change-info" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.Reader.IsEmptyElement)
                {
                    break;
                }

                reader.Reader.Read();
            }
		}

		public IList<IContentElement> GetContentElements()
		{
            IList<IContentElement> contentList = new List<IContentElement>();

            // The list is flattened in document order, and each paragraph is followed directly by
            // everything its own GetContentElements returns. A paragraph whose list holds two
            // elements therefore adds three entries.
            foreach (IContentElement content in paragraphs)
            {
                content.SetParent(this);
                contentList.Add(content);

                foreach (IContentElement contentElement in content.GetContentElements())
                {
                    contentList.Add(contentElement);
                }
            }

            return contentList;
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
        /// Each paragraph is cloned, so edits to the copy's paragraphs do not reach the original.
        /// The parent link is not carried over.
        /// </summary>
        public ChangeInfo Clone()
		{
			ChangeInfo changeInfo= new ChangeInfo();
            changeInfo.creator = creator;
            changeInfo.date = date;

            foreach (Paragraph paragraph in paragraphs)
            {
                changeInfo.paragraphs.Add(paragraph.Clone());
            }

			return changeInfo;
		}

        public override string ToString()
		{
			string text ="";

            if (creator != null)
            {
                text += "<dc:creator>"+Util.GetQuotedXmlAttribute(creator)+"</dc:creator>";
            }

			// Only dates later than DateTime.MinValue are written, so a default instance emits no
			// dc:date. The "s" format with the invariant culture gives the sortable
			// yyyy-MM-ddTHH:mm:ss form regardless of locale.
			if (date.CompareTo(DateTime.MinValue) > 0)
			{
				text += "<dc:date>" + date.ToString("s", CultureInfo.InvariantCulture) + "</dc:date>";
			}
            
            for(int i=0; i<paragraphs.Count; i++)
            {
                text += paragraphs[i].ToString();
            }                       

            return "<office:change-info>"+text+"</office:change-info>";   
		}

        /// <summary>
        /// Returns the live list, so adding or removing paragraphs changes what ToString and
        /// GetContentElements produce.
        /// </summary>
        public IList<Paragraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }       
		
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

		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}
	}
}
