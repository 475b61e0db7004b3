/*
 * Models a text:note-ref element, holding its ref-name, reference-format and note-class attributes
 * and its text content. Parse reads the attributes and text from a reader, and ToString writes
 * them back, leaving out any attribute that is null or None.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class NoteReference : IParagraphContent, IContentElement
	{
		private string name ;
		/// <summary>
		/// None marks format and noteClass as unset. ToString then omits the attribute, and Parse
		/// keeps None when the attribute is missing or empty.
		/// </summary>
		private ReferenceFormat format = ReferenceFormat.None;
		private string value;
		private NoteClass noteClass = NoteClass.None;
		private IContentElement parent;

		public NoteReference()
		{
		}

		internal NoteReference(OdfReader reader)
		{
			Parse(reader);
		}

		private void Parse(OdfReader reader)
		{
			string textNamespaceURI  = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			name = reader.XmlReader.GetAttribute("ref-name", textNamespaceURI);
			string reference_format  = reader.XmlReader.GetAttribute("reference-format", textNamespaceURI);
			string nodeClassString  = reader.XmlReader.GetAttribute("note-class", textNamespaceURI);

			if (reference_format != null && reference_format.Length > 0 )
			{
				format = OdfConverter.ToReferenceFormat(reference_format);
			}

			if (nodeClassString != null && nodeClassString.Length > 0 )
			{
				noteClass = OdfConverter.ToNoteClass(nodeClassString);
			}

			// The element's text is read before the loop, which then steps forward until the
			// note-ref end tag, or stops at once on an empty element.
			value = reader.ReadString();

			while (true)
			{
				if (reader.LocalName == "note-ref" && reader.NamespaceURI == textNamespaceURI)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// A note reference holds no child elements, so each call returns a fresh empty list.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public IContentElement GetParent()
		{
			return parent;
		}
	
		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		public NoteReference Clone()
		{
			NoteReference noteReference = new NoteReference();

			noteReference.name = name ;
			noteReference.format = format;
			noteReference.value = value;
			noteReference.noteClass = noteClass;

			return noteReference;
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Start and end tags are always written, even when value is null, so an empty reference
		/// comes out as an open-close pair rather than a self-closing tag.
		/// </summary>
		public override string ToString()
		{
			string outerXml  = "";
		
			if (name != null)
			{
				outerXml += "text:ref-name=\"" + OdfConverter.ToEscapedText(name) + "\" ";
			}

			if (format != ReferenceFormat.None)
			{
				outerXml += "text:reference-format=\"" + OdfConverter.ToString(format) + "\" ";
			}

			if (noteClass != NoteClass.None)
			{
				outerXml += "text:note-class=\"" + OdfConverter.ToString(noteClass) + "\" ";
			}

			outerXml = "<text:note-ref " + outerXml + ">";

			if (value != null)
			{
				outerXml += OdfConverter.ToEscapedText(value);
			}

			outerXml += "</text:note-ref>";
	
			return outerXml;
		}

		public string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}
		}

		public ReferenceFormat Format
		{
			set
			{
				format = value;
			}
			get
			{
				return format;
			}
		}

		public string Value
		{
			set
			{
				this.value = value;
			}
			get
			{
				return value;
			}
		}

		public NoteClass NoteClass
		{
			set
			{
				noteClass = value;
			}
			get
			{
				return noteClass;
			}
		}
	}
}
