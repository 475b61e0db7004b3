/*
 * Reads the category data of a chart series from an OpenXML `c:cat` element into one of five
 * optional source objects, makes deep copies of it, and writes it back out as `c:cat` markup. The
 * reading constructor runs Parse, which scans nodes until the closing `cat` tag. Each recognised
 * child is handed to its own type's reader constructor. Clone and ToString then work only from
 * whichever of the five fields are non-null.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class CategoryAxis
	{
		private MultiLevelStringReference multiLevelStringReference;
		private NumberLiteral numberLiteral;
		private NumberReference numberReference;
		private StringLiteral stringLiteral;
		private StringReference stringReference;

		public CategoryAxis()
		{
		}

		internal CategoryAxis(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Loops over nodes from the current reader position. Each start element in the chart
		/// namespace whose local name matches a known source becomes a new object in its field. A
		/// second element of the same kind overwrites the first. Other nodes are stepped over by
		/// the Read at the bottom.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "cat";

			while (true)
			{
				// XmlReader.IsStartElement moves to the next content node before it tests, so
				// whitespace and comments between children do not stop the match.
				if (reader.XmlReader.LocalName == "multiLvlStrRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					multiLevelStringReference = new MultiLevelStringReference(reader);
				}
				else if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					numberLiteral = new NumberLiteral(reader);
				}
				else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					numberReference = new NumberReference(reader);
				}
				else if (reader.XmlReader.LocalName == "strLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					stringLiteral = new StringLiteral(reader);
				}
				else if (reader.XmlReader.LocalName == "strRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					stringReference = new StringReference(reader);
				}

				// Ends at the `cat` end tag, or immediately on a self-closing `<c:cat/>`. In the
				// self-closing case no Read happens and all five fields stay null. The reader is
				// left on that node so the caller can continue from it.
				if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each non-null source is copied through its own Clone, and null fields stay null.
		/// Changing a child of the copy therefore does not reach this instance's children.
		/// </summary>
		public CategoryAxis Clone()
		{
			CategoryAxis categoryAxis = new CategoryAxis();

			if (multiLevelStringReference != null)
			{
				categoryAxis.multiLevelStringReference = multiLevelStringReference.Clone();
			}

			if (numberLiteral != null)
			{
				categoryAxis.numberLiteral = numberLiteral.Clone();
			}

			if (numberReference != null)
			{
				categoryAxis.numberReference = numberReference.Clone();
			}

			if (stringLiteral != null)
			{
				categoryAxis.stringLiteral = stringLiteral.Clone();
			}

			if (stringReference != null)
			{
				categoryAxis.stringReference = stringReference.Clone();
			}

			return categoryAxis;
		}

		/// <summary>
		/// Writes every non-null source in a fixed order that is independent of the input order:
		/// multi-level string reference, number reference, number literal, string reference, string
		/// literal. With all fields null the result is just an empty `&lt;c:cat&gt;&lt;/c:cat&gt;`.
		/// </summary>
		public override string ToString()
		{
			string xml = "<c:cat>";

			if (multiLevelStringReference != null)
			{
				xml += multiLevelStringReference.ToString();
			}

			if (numberReference != null)
			{
				xml += numberReference.ToString();
			}

			if (numberLiteral != null)
			{
				xml += numberLiteral.ToString();
			}

			if (stringReference != null)
			{
				xml += stringReference.ToString();
			}

			if (stringLiteral != null)
			{
				xml += stringLiteral.ToString();
			}

			xml += "</c:cat>";

			return xml;
		}

		public MultiLevelStringReference MultiLevelStringReference
		{
			get { return multiLevelStringReference; }
			set { multiLevelStringReference = value; }
		}

		public NumberLiteral NumberLiteral
		{
			get { return numberLiteral; }
			set { numberLiteral = value; }
		}

		public NumberReference NumberReference
		{
			get { return numberReference; }
			set { numberReference = value; }
		}

		public StringLiteral StringLiteral
		{
			get { return stringLiteral; }
			set { stringLiteral = value; }
		}

		public StringReference StringReference
		{
			get { return stringReference; }
			set { stringReference = value; }
		}
	}
}
