/*
 * Pairs a number format id with its format code and reads or writes them as a self-closing numFmt
 * element.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class NumberFormat
	{
		private string code;
		/// <summary>
		/// -1 means no id, and ToString then omits numFmtId.
		/// </summary>
		private int id = -1;

		public NumberFormat()
		{
		}

		public NumberFormat(int id, string code)
		{
			this.id = id;
			this.code = code;
		}

		internal NumberFormat(XmlReaderWrapper reader)
		{
			this.Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string elementName = "numFmt";
			string attribute = reader.WrappedReader.GetAttribute("formatCode");
			string attribute2 = reader.WrappedReader.GetAttribute("numFmtId");
			// Unlike the id, an empty formatCode is kept and is written back as formatCode="".
			if (attribute != null)
			{
				this.code = attribute;
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				this.id = int.Parse(attribute2);
			}
			// Skips forward until the numFmt element ends, leaving the reader on its closing or
			// self-closing tag for the caller.
			while (!(reader.WrappedReader.LocalName == elementName && reader.WrappedReader.NamespaceURI == Namespaces.Main && (reader.WrappedReader.NodeType == XmlNodeType.EndElement || reader.WrappedReader.IsEmptyElement)))
			{
				reader.WrappedReader.Read();
			}
		}

		public NumberFormat Clone()
		{
			return new NumberFormat
			{
				code = this.code,
				id = this.id
			};
		}

		public override string ToString()
		{
			string str = "";
			if (this.id > -1)
			{
				str = str + " numFmtId=\"" + this.id + "\"";
			}
			if (this.code != null)
			{
				// The code is escaped before it is placed inside the quoted attribute value.
				str = str + " formatCode=\"" + Util.EncodeEscapeCharacters(this.code) + "\"";
			}
			return "<numFmt" + str + "/>";
		}

		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}

		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}
	}
}
