/*
 * Reads, copies and writes one secondPiePt chart element holding a single integer idx value, where
 * -1 means no value was given.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Charts
{
	public class SecondPiePoint
	{
		private int value = -1;

		public SecondPiePoint()
		{
		}

		public SecondPiePoint(int value)
		{
			this.value = value;
		}

		internal SecondPiePoint(XmlParser xmlParser)
		{
			Parse(xmlParser);
		}

		private void Parse(XmlParser xmlParser)
		{
			string tag = xmlParser.Reader.LocalName;

			// Stops at the end tag of the starting element's name in the chart namespace, or at
			// once if that element is self-closing.
			while (xmlParser.Reader.LocalName != tag || !(xmlParser.Reader.NamespaceURI == Namespace.Chart && (xmlParser.Reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlParser.Reader.IsEmptyElement)))
			{
				if (xmlParser.Reader.LocalName == "idx" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					string valString = xmlParser.Reader.GetAttribute("val");

					// A missing or empty val keeps value at -1; a non-numeric one makes int.Parse
					// throw FormatException.
					if (valString != null && valString.Length > 0)
					{
						this.value = int.Parse(valString);
					}
				}

				xmlParser.Reader.Read();
			}
		}

		public SecondPiePoint Clone()
		{
			SecondPiePoint secondPiePoint = new SecondPiePoint();
			secondPiePoint.value = this.value;

			return secondPiePoint;
		}

		/// <summary>
		/// Any negative value writes the element with no child, as
		/// &lt;c:secondPiePt&gt;&lt;/c:secondPiePt&gt;; a value of 3 gives
		/// &lt;c:secondPiePt&gt;&lt;c:idx val="3"/&gt;&lt;/c:secondPiePt&gt;.
		/// </summary>
		public override string ToString()
		{
			string outString = "<c:secondPiePt>";

			if (value > -1)
			{
				outString += "<c:idx val=\"" + this.value + "\"/>";
			}

			outString += "</c:secondPiePt>";

			return outString;
		}

		public int Value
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
