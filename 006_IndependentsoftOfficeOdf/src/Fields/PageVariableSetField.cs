/*
 * Models an ODF text:page-variable-set field. Parse reads the active flag, page-adjust value and
 * text content from an XML reader into three fields, and ToString writes them back as XML. The
 * internal constructor runs Parse, which leaves the reader on the element's closing node. Clone
 * copies all three fields, and the field reports no child content elements.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class PageVariableSetField : Field
	{
		private bool isActive;
		/// <summary>
		/// int.MinValue stands for "no page-adjust attribute". ToString writes the attribute for
		/// any other value, negative ones included.
		/// </summary>
		private int adjustment = int.MinValue;
		private string val;
		
		public PageVariableSetField()
		{
		}

		internal PageVariableSetField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "page-variable-set";
			string isActiveString = reader.XmlReader.GetAttribute("active", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string adjustmentString = reader.XmlReader.GetAttribute("page-adjust", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			// A missing or empty attribute keeps the default: false for isActive and the
			// int.MinValue sentinel for adjustment.
			if (isActiveString != null && isActiveString.Length > 0)
			{
				isActive = Util.ParseBoolean(isActiveString);
			}
			
			if (adjustmentString != null && adjustmentString.Length > 0)
			{
				adjustment = Util.ParseInteger(adjustmentString);
			}
			
			val = reader.ReadString();

			// Reads forward until it reaches this element's end tag, or the element itself if it
			// was empty. This way the caller continues after the field.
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

		public PageVariableSetField Clone()
		{
			PageVariableSetField clone = new PageVariableSetField();
			clone.adjustment = adjustment;
			clone.isActive = isActive;
			clone.val = val;
			
			return clone;
		}
		
		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>
		/// Writes text:active only when it is true, so false and absent serialize the same way. Only
		/// the unset sentinel writes no page-adjust.
		/// </summary>
		public override string ToString()
		{
			string values = "";

			if (isActive)
			{
				values += " text:active=\"true\"";
			}

			if (adjustment != int.MinValue)
			{
				values += " text:page-adjust=\"" + adjustment.ToString() + "\"";
			}

			string xml = "<text:page-variable-set" + values + ">";
			// A null value still writes an opening and closing tag with nothing between them.
			// Non-null text is escaped before it is appended.
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:page-variable-set>";

			return xml;
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public int Adjustment
		{
			get { return adjustment; }
			set { adjustment = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
