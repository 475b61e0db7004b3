using System;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represent a NumericPoint.
	/// </summary>
	public class NumericPoint
	{
		/// <summary>
		/// An index of -1 means unset; ToString then writes no idx attribute.
		/// </summary>
		private int index = -1;
		private string format;
		private string value;

		/// <summary>
		/// Initializes a new instance of the NumericPoint class.
		/// </summary>
		public NumericPoint()
		{
		}

		/// <summary>
		/// Initializes a new instance of the NumericPoint class.
		/// </summary>
		/// <param name="index">An index.</param>
		/// <param name="value">A value.</param>
		public NumericPoint(int index, string value)
		{
			this.index = index;
			this.value = value;
		}

		internal NumericPoint(XmlStreamReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read first, while the reader is still on the c:pt start tag.
		/// </summary>
		private void Parse(XmlStreamReader reader)
		{
			format = reader.GetAttribute("formatCode");
			string indexAsString = reader.GetAttribute("idx");

			// A missing or empty idx keeps -1; text that is not an integer makes int.Parse throw.
			if (indexAsString != null && indexAsString.Length > 0)
			{
				index = int.Parse(indexAsString);
			}

			while (true)
			{
				if (reader.Name == "c:v" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					value = reader.ReadElementContentAsString();
				}

				// An empty c:pt stops at once, leaving the value null.
				if (reader.Name == "c:pt" && reader.NamespaceURI == Namespace.C && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Creates a new NumericPoint object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new NumericPoint object that is a copy of the this instance.</returns>
		public NumericPoint Clone()
		{
			NumericPoint clone = new NumericPoint();

			clone.format = format;
			clone.index = index;
			clone.value = value;

			return clone;
		}

		public override string ToString()
		{
			string xml = "";

			// Index 0 is written; only negative indexes are left out.
			if (index > -1)
			{
				xml += " idx=\"" + index.ToString() + "\"";
			}

			if (format != null)
			{
				xml += " formatCode=\"" + XmlHelper.Encode(format) + "\"";
			}

			// Attributes are gathered first and then wrapped in the start tag, so an unset index
			// and format give a bare <c:pt>.
			xml = "<c:pt" + xml + ">";
			
			// The value stays a string and is written as given; it is never parsed as a number.
			if (value != null)
			{
				xml += "<c:v>" + XmlHelper.Encode(value) + "</c:v>";
			}

			xml += "</c:pt>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the index of the numeric point
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		/// <summary>
		/// Gets or sets the format of the numeric point
		/// </summary>
		public string Format
		{
			get { return format; }
			set { format = value; }
		}

		/// <summary>
		/// Gets or sets the value of the numeric point.
		/// </summary>
		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
