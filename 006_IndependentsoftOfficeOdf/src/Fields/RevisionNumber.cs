/*
 * Reads and writes a text:editing-cycles element, storing an optional fixed flag and the element's
 * text. The reader constructor parses both and then moves the shared reader to the element's end.
 * ToString emits text:fixed only when the flag has been set, and Clone copies both fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class RevisionNumber : Field
	{
		/// <summary>
		/// Null marks a flag that was neither parsed nor assigned, and ToString leaves text:fixed
		/// out in that case.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public RevisionNumber()
		{
		}

		internal RevisionNumber(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// The XML element name is editing-cycles; the same name is used when writing in
			// ToString.
			string startElementName = "editing-cycles";
			string isFixedString = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (isFixedString != null && isFixedString.Length > 0)
			{
				isFixed = Util.ParseBoolean(isFixedString);
			}
			
			val = reader.ReadString();

			// Stops on this element's end tag, or on the element itself if it is empty, testing
			// before each Read.
			while (true)
			{
				if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		public RevisionNumber Clone()
		{
			RevisionNumber clone = new RevisionNumber();
			clone.isFixed = isFixed;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string values = "";
			
			if (isFixed.HasValue)
			{
				values += " text:fixed=\"" + (isFixed.Value ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower()) + "\"";
			}

			string xml = "<text:editing-cycles" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:editing-cycles>";

			return xml;
		}

		public bool IsFixed
		{
			// False while unset; any assignment makes the attribute appear in the output.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
