/*
 * Holds the bubble sizes for a bubble series as a number literal, a number reference, or both. The
 * values are read from a "c:bubbleSize" element, written back by ToString, and deep-copied by
 * Clone.
 */
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class BubbleSize
	{
		private NumberLiteral numberLiteral;
		private NumberReference numberReference;

		public BubbleSize()
		{

		}

		internal BubbleSize(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Both children are kept if both appear. The loop stops at the bubbleSize end tag, or at
		/// once if the element is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string extractedNode = "bubbleSize";

			while (true)
			{
				if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.numberLiteral = new NumberLiteral(reader);
				}
				else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.numberReference = new NumberReference(reader);
				}

				if (reader.XmlReader.LocalName == extractedNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each child is copied through its own Clone, and an unset child stays null in the copy.
		/// </summary>
		public BubbleSize Clone()
		{
			BubbleSize copy = new BubbleSize();

			if (this.numberLiteral != null)
			{
				copy.numberLiteral = this.numberLiteral.Clone();
			}

			if (this.numberReference != null)
			{
				copy.numberReference = this.numberReference.Clone();
			}

			return copy;
		}

		/// <summary>
		/// The reference is written before the literal. With neither set, the output is the empty
		/// pair "&lt;c:bubbleSize&gt;&lt;/c:bubbleSize&gt;".
		/// </summary>
		public override string ToString()
		{
			string xml = "<c:bubbleSize>";

			if (this.numberReference != null)
			{
				xml += this.numberReference.ToString();
			}

			if (this.numberLiteral != null)
			{
				xml += this.numberLiteral.ToString();
			}

			xml += "</c:bubbleSize>";

			return xml;
		}

		/// <summary>
		/// Setting this does not clear NumberReference; if both are set, both are written.
		/// </summary>
		public NumberLiteral NumberLiteral
		{
			get { return numberLiteral; }
			set
			{
				numberLiteral = value;
			}
		}

		public NumberReference NumberReference
		{
			get { return numberReference; }
			set
			{
				numberReference = value;
			}
		}

	}
}
