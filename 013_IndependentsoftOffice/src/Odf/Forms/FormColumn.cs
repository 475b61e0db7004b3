/*
 * Holds the attributes of one form:column element. Read takes the name, control implementation,
 * label and text style from the reader's current start element. It then advances the reader to
 * that column's end, so the caller resumes after it. ToString turns the same four values back into
 * markup, and Clone copies them.
 */
#pragma warning disable CS1591
namespace Independentsoft.Office.Odf.Forms
{
	public class FormColumn
	{
		string name = null;
		string controlImplementation = null;
		string label = null;
		string style = null;

		public FormColumn()
		{
		}

		/// <summary>
		/// Expects the reader to be on the column's start tag, because the attributes are read from
		/// the current node before the reader moves.
		/// </summary>
		internal FormColumn(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			string controlLocalName = "column";
			string controlNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name = reader.xmlTextReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.xmlTextReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			label = reader.xmlTextReader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			// Read from text-style-name and written back as form:text-style-name.
			style = reader.xmlTextReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Skips any child content until the reader is on this column's end tag. For a
			// self-closing element it stays on the start tag. Nothing inside a column is kept.
			while (!reader.xmlTextReader.EOF)
			{
				if (reader.xmlTextReader.LocalName == controlLocalName && reader.xmlTextReader.NamespaceURI == controlNamespaceUri && (reader.xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.xmlTextReader.IsEmptyElement))
				{
					break;
				}

				reader.xmlTextReader.Read();
			}
		}

		/// <summary>
		/// Strings are immutable, so copying the four references gives a copy that does not change
		/// when the original is edited.
		/// </summary>
		public FormColumn Clone()
		{
			FormColumn item = new FormColumn();

			item.label = this.label;
			item.name = this.name;
			item.controlImplementation = this.controlImplementation;
			item.style = this.style;

			return item;
		}
		
		/// <summary>
		/// Only non-null values are written; an empty string still produces an attribute with an
		/// empty value. The element always gets an explicit closing tag, even with no content.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes = attributes + " form:name=\"" + Conversion.OdfConverter.ToXmlString(name) + "\"";
			}

			if (controlImplementation != null)
			{
				attributes = attributes + " form:control-implementation=\"" + Conversion.OdfConverter.ToXmlString(controlImplementation) + "\"";
			}

			if (label != null)
			{
				attributes = attributes + " form:label=\"" + Conversion.OdfConverter.ToXmlString(label) + "\"";
			}

			if (style != null)
			{
				attributes = attributes + " form:text-style-name=\"" + Conversion.OdfConverter.ToXmlString(style) + "\"";
			}

			string xml = "<form:column " + attributes + ">" + "</form:column>";

			return xml;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ControlImplementation
		{
			get
			{
				return controlImplementation;
			}
			set
			{
				controlImplementation = value;
			}
		}

		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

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
#pragma warning restore CS1591
