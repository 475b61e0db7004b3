namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represent cell number format.
	/// </summary>
	public class NumberFormat
	{
		/// <summary>
		/// -1 means no ID; ToString omits numFmtId while it stays negative.
		/// </summary>
		private int id = -1;
		private string code;

		/// <summary>
		/// Constructor.
		/// </summary>
		public NumberFormat()
		{ 
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">Number format ID.</param>
		/// <param name="code">Number format.</param>
		public NumberFormat(int id, string code)
		{
			this.id   = id;
            this.code = code;
        }

		internal NumberFormat(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string nodeName = "numFmt";

			string formatCodeAttribute = reader.XmlReader.GetAttribute("formatCode");
			string numFmtIdAttribute = reader.XmlReader.GetAttribute("numFmtId");

			// An empty formatCode is kept as an empty string and written back, unlike the ID.
			if (formatCodeAttribute != null)
			{
				code = formatCodeAttribute;
			}

			if (numFmtIdAttribute != null && numFmtIdAttribute.Length > 0)
			{
				// int.Parse throws on non-numeric text.
				id = int.Parse(numFmtIdAttribute);
			}

			// Advances to the end of this numFmt element so the caller continues after it.
			while (true)
			{

				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Assigns a number format to a new instance.
		/// </summary>
		/// <returns>Copied number format.</returns>
		public NumberFormat Clone()
		{
			NumberFormat clone = new NumberFormat();

			clone.code = this.code;
            clone.id = this.id;

			return clone;
		}

		/// <summary>
		/// Returns number format definition in XML format.
		/// </summary>
		/// <returns>Number format definition in XML format.</returns>
		public override string ToString()
		{
			string attributes = "";

			if (id > -1)
			{
				attributes = attributes + " numFmtId=" + "\"" + id.ToString() + "\"";
			}

			if (code != null)
			{
				// The code is escaped because it is placed inside a double-quoted attribute and
				// may hold quotes or ampersands.
				attributes = attributes + " formatCode=" + "\"" + Util.EncodeEscapeCharacters(code) + "\"";
			}

			return "<numFmt" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the number format. It is an ECMA-376 number format code (section 18.8.31) which defines the format. Valid values are described in the ECMA-376 number format specification (section 18.8.30). Formats specified with this attribute can be found in §18.8.31.
		/// </summary>
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of the number format.
		/// </summary>
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	}
}
