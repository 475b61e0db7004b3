/*
 * Holds a series text that can carry a string reference, a literal value, or both. Parse reads
 * strRef and v children until the tx end tag. ToString writes whichever are set inside c:tx, and
 * Clone copies the value and clones the reference.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class SeriesText
	{
		private StringReference stringReference;
		private string value = null;

        public SeriesText()
		{

		}

		internal SeriesText(XmlReaderManager reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderManager reader)
		{
			while (true)
			{
				if (reader.LocalName == "strRef" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						stringReference = new StringReference(reader);
					}
				}
				else if (reader.LocalName == "v" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						// ReadElementString returns the element's text and moves the reader past
						// the v element.
						value = reader.ReadElementString();
					}
				}	
			
				if (reader.LocalName == "tx" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public SeriesText Clone()
		{
			SeriesText copy = new SeriesText();

			if(stringReference != null)
			{
				copy.stringReference = stringReference.Clone();
			}
			copy.value = value;

			return copy;
		}

		public override string ToString()
		{
			string stringValue = "";

			stringValue += "<c:tx>";

			if(stringReference != null)
			{
				stringValue += stringReference.ToString();
			}
			if(value != null)
			{
				// The value passes through Conversion.ToValidXmlString before it goes between the
				// tags. A null value writes no v element, while an empty string still writes one.
				stringValue += "<c:v>" + Conversion.ToValidXmlString(value) + "</c:v>";
			}

			stringValue += "</c:tx>";

			return stringValue;
		}

		public StringReference StringReference
		{
			get
			{
				return stringReference;
			}
			set
			{
				stringReference = value;
			}
		}

		public string Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}
   	}
}
