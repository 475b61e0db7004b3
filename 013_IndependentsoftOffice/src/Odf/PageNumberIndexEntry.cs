using System;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents the page number entry of an table of content and table of contents template entries.
    /// </summary>
    public class PageNumberIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
    {
        private string textStyle;

		public PageNumberIndexEntry()
		{
		}

		internal PageNumberIndexEntry(XmlTextReaderExtend reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReaderExtend reader)
		{
			// The attribute is read before the reader moves on, while it still sits on the start
			// element. It is null when the element has no text:style-name.
			textStyle = reader.GetAttribute("style-name", Constants.TextNamespace);

			// The reader moves forward until the text:page-number end tag. It stops at once if the
			// element is empty.
			while(true)
			{
				if(reader.LocalName == Constants.PageNumber && reader.NamespaceURI == Constants.TextNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement)))
				{
					break;
				}

				reader.Read();
			}
		}


		/// <summary>
		/// Returns a deep copy of this PageNumberIndexEntry instance.
		/// </summary>
		/// <returns>A new PageNumberIndexEntry instance with the same properties as this instance.</returns>
		public PageNumberIndexEntry Clone()
		{
			// The style name is the only state, and strings are immutable, so copying the
			// reference gives a full copy.
			return new PageNumberIndexEntry(){textStyle = textStyle};
		}

        /// <summary>
        /// Both interface Clone methods return the same typed copy, so either kind of template can
        /// duplicate this entry.
        /// </summary>
        IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
        {
            return this.Clone();
        }

        ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String representation of current object.</returns>
        public override string ToString()
        {
            string s = "";

			// A null style leaves the attribute out. The value is XML-encoded when written.
			if(textStyle != null)
			{
				s += " text:style-name=\"" + Utility.EncodeXml(textStyle) + "\"";
			}

			return "<text:" + Constants.PageNumber + s + "/>";
        }

        /// <summary>
        /// Gets or sets a text style. <see cref="Independentsoft.Office.Odf.Styles.TextStyle"/>
        /// </summary>
        public string Style
        {
            get
            {
                return textStyle;
            }
            set
            {
                textStyle = value;
            }
        }
    }
}
