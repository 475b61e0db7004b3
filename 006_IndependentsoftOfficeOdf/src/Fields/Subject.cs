/*
 * Models a text:subject field made of an optional fixed flag and the subject text. The reader
 * constructor parses the fixed attribute, reads the element text and moves the reader to the
 * element's end. ToString writes text:fixed only when the flag has been set, followed by the text.
 * Clone copies both values, and CloneField returns that copy as a Field.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class Subject : Field
	{
		private bool? isFixed;
		private string val;

		public Subject()
		{
		}

		internal Subject(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "subject";

			String isFixedString = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// Only a non-empty fixed attribute is parsed. Otherwise isFixed stays null and
			// ToString leaves text:fixed out, so an absent attribute stays absent when the field
			// is written back.
			if (isFixedString != null && isFixedString.Length > 0)
			{
				isFixed = Util.ParseBoolean(isFixedString);
			}

			// The text is read after the attribute, because moving past the start tag would lose
			// access to it.
			this.val = reader.ReadString();

			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public Subject Clone()
		{
			Subject subject = new Subject();
			subject.isFixed = isFixed;
			subject.val = val;

			return subject;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			if (isFixed.HasValue == true)
			{
				attributes += " text:fixed=\"" + (isFixed.Value == true ? "true" : "false") + "\"";
			}

			String element = "<text:subject" + attributes + ">";
			
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:subject>";

			return element;
		}

		/// <summary>
		/// Reading this cannot tell an unset flag from false. Setting it, even to false, makes
		/// ToString write text:fixed.
		/// </summary>
		public bool IsFixed
		{
			get
			{
				if (isFixed.HasValue)
				{
					return isFixed.Value;
				}
				else
				{
					return default(bool);
				}
			}
			set { isFixed = value; }
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
