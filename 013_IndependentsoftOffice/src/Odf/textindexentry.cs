using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> Represents a child of the text index entry element. </summary>
    public class TextIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
    {	
		private string style;

		/// <summary>Initializes a new instance of the TextIndexEntry class.</summary>
        public TextIndexEntry()
		{
		}
		
		/// <summary>
		/// Only the style name is kept. Child elements of text-index-entry-text are read past and
		/// dropped.
		/// </summary>
		internal TextIndexEntry(XmlTextReader reader)
		{		
			Parse(reader);
		}
		
		private void Parse(XmlTextReader reader)
        {
			style = reader.Reader.GetAttribute("text:style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// Advances the reader to the end of this element so the caller carries on after it.
			// The empty-element check also covers a self-closing tag, which has no separate end
			// node.
			while(true)
			{
				if (reader.Reader.LocalName == "text-index-entry-text" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public TextIndexEntry Clone()
		{                        
			TextIndexEntry clone = new TextIndexEntry();
			clone.style = style;
            return clone;
		}
		
		/// <summary>
		/// Both template interfaces return the same concrete copy, so one entry can sit in either
		/// kind of index template.
		/// </summary>
		IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
        {
			return Clone();
        }
		
		ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
			return Clone();
        }

		/// <summary>Returns a System.String that represents the current object.</summary>
		/// <returns>A System.String that represents the current object.</returns>
		public override string ToString()
        {
			// The attribute is omitted when no style is set, giving a bare self-closing tag.
			string styleString = "";
			
			if(style != null)
			{
				styleString += " " + "text:style-name = \"" + Helper.Escape(style) + "\"";
			}			

			return "<TextIndexEntry" + styleString + "/>";
		}

		/// <summary>The name of the style that is used for the template text file.</summary>
        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
	}
}
