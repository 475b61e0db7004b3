using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represent a NumberFormat.
	/// </summary>
	public class NumberFormat
	{
		private string format;
		private bool isSourceLinked;

		/// <summary>
		/// Initializes a new instance of the NumberFormat class.
		/// </summary>
		public NumberFormat()
		{
		}

		internal NumberFormat(XmlStreamReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Both values come from attributes of c:numFmt, so they are read before the reader moves
		/// on.
		/// </summary>
		private void Parse(XmlStreamReader reader)
		{
			format = reader.GetAttribute("formatCode");

			string isLinkedAsString = reader.GetAttribute("sourceLinked");

			// A missing or empty sourceLinked leaves the flag false; any other value must be a
			// valid XML boolean, or XmlConvert throws.
			if (isLinkedAsString != null && isLinkedAsString.Length > 0)
			{
				isSourceLinked = XmlConvert.ToBoolean(isLinkedAsString);
			}

			while (true)
			{
				// The loop only moves the reader to the end of c:numFmt; any child content is
				// skipped.
				if (reader.Name == "c:numFmt" && reader.NamespaceURI == Namespace.C && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Creates a new NumberFormat object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new NumberFormat object that is a copy of the this instance.</returns>
		public NumberFormat Clone()
		{
			NumberFormat clone = new NumberFormat();
			clone.format = format;
			clone.isSourceLinked = isSourceLinked;

			return clone;
		}

		public override string ToString()
		{
			string sourceLinkedAsString = "";

			if (format != null)
			{
				sourceLinkedAsString = " formatCode=\"" + XmlHelper.Encode(format) + "\"";
			}

			// A false flag is left out rather than written as "0", so false and absent both load
			// as false.
			if (isSourceLinked)
			{
				sourceLinkedAsString += " sourceLinked=\"1\"";
			}

			return "<c:numFmt" + sourceLinkedAsString + "/>";
		}

		/// <summary>
		/// Gets or sets a chart format.
		/// </summary>
		public string Format
		{
			get { return format; }
			set { format = value; }
		}

		/// <summary>
		/// Gets or sets a value if a chart format is source linked with the setting between the number format and the spreadsheet cells.
		/// </summary>
		public bool IsSourceLinked
		{
			get { return isSourceLinked; }
			set { isSourceLinked = value; }
		}
	}
}
