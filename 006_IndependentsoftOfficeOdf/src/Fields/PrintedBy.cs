/*
 * Models a text:printed-by element: an optional fixed flag and text content. The reader
 * constructor reads both and then advances the shared reader to the element's end. ToString writes
 * the element back with text:fixed only when the flag has a value, and Clone copies both fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class PrintedBy : Field
	{
		/// <summary>
		/// Nullable so an unset flag produces no attribute, while an explicit false is still
		/// written as fixed="false".
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public PrintedBy()
		{
		}

		internal PrintedBy(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "printed-by";
			string isFixedString = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (isFixedString != null && isFixedString.Length > 0)
			{
				isFixed = Util.ParseBoolean(isFixedString);
			}
			
			val = reader.ReadString();

			// Ends on the end tag, or on the element itself when it is empty, because the node is
			// tested before each Read.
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

		public PrintedBy Clone()
		{
			PrintedBy clone = new PrintedBy();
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

			string xml = "<text:printed-by" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:printed-by>";

			return xml;
		}

		public bool IsFixed
		{
			// Gives false while unset. Setting it, even to false, causes text:fixed to be written.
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
