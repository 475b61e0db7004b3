using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents the number of words in a document.</summary>	
	public class WordCount : Field
	{
		string numberFormat;
		string val;

		/// <summary>Initializes a new instance of the WordCount class.</summary>
		public WordCount()
		{

		}

		internal WordCount(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "word-count";

			// num-format is read from the style namespace and written back with the style prefix.
			numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// The displayed count is kept as plain text; nothing recounts the words.
			val = reader.ReadString();

			// Consumes up to the end of word-count.
			while (true)
			{
				if (reader.XmlReader.LocalName == endName &&
				reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" &&
				(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		/// <summary>Returns a copy of this WordCount object.</summary>
		public WordCount Clone()
		{
			WordCount wordCount = new WordCount();

			wordCount.numberFormat = numberFormat;
			wordCount.val = val;

			return wordCount;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>Returns this WordCount object in string format.</summary>
		public override string ToString()
		{
			string str = "";

			if (numberFormat != null)
			{
				str += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
			}

			string output = "<text:word-count" + str + ">";

			if (val != null)
			{
				output += Util.EncodeEscapeCharacters(val);
			}

			output += "</text:word-count>";

			return output;
		}

		/// <summary>Gets or sets the style name of the following number.</summary>
		public string NumberFormat
		{
			get { return numberFormat; }
			set { numberFormat = value; }
		}

		/// <summary>Gets or sets the value of the field.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
