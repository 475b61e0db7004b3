/*
 * Reads the non-visual properties of a connector shape from XML into up to three optional parts
 * (locking, start connection, end connection), copies them deeply, and writes them back as markup.
 * Parse walks the reader forward from its current node and stops on the closing or empty nvCxnSpPr
 * element of the P namespace, so the reader is left on that node for the caller.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	internal class ConnectorShapeNonVisual
	{
		private ConnectionShapeLocking connectionShapeLocking;
		private ConnectionEnd connectionEnd;
		private ConnectionStart connectionStart;

		internal ConnectorShapeNonVisual()
		{
		}

		internal ConnectorShapeNonVisual(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Children may come in any order. Unrecognized nodes are stepped over one read at a time,
		/// and a repeated child replaces the earlier one.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			while (true)
			{
				if ((reader.XmlReader.LocalName == "cNvCxnSpPr" && reader.XmlReader.NamespaceURI == Namespace.A) && reader.XmlReader.IsStartElement())
				{
					connectionShapeLocking = new ConnectionShapeLocking(reader);
				}
				else if ((reader.XmlReader.LocalName == "endCxn" && reader.XmlReader.NamespaceURI == Namespace.A) && reader.XmlReader.IsStartElement())
				{
					connectionEnd = new ConnectionEnd(reader);
				}
				else if ((reader.XmlReader.LocalName == "stCxn" && reader.XmlReader.NamespaceURI == Namespace.A) && reader.XmlReader.IsStartElement())
				{
					connectionStart = new ConnectionStart(reader);
				}
				else if ((reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A) && reader.XmlReader.IsStartElement())
				{
					// Extension list content is consumed and dropped, so neither Clone nor
					// ToString keeps it.
					reader.XmlReader.ReadInnerXml();
				}

				// This test runs after the dispatch, so an empty nvCxnSpPr element ends the loop
				// without reading past it.
				if (reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Null parts stay null in the copy, and each set part is copied through its own Clone.
		/// </summary>
		internal ConnectorShapeNonVisual Clone()
		{
			ConnectorShapeNonVisual tmp = new ConnectorShapeNonVisual();

			if (connectionShapeLocking != null)
			{
				tmp.connectionShapeLocking = connectionShapeLocking.Clone();
			}

			if (connectionStart != null)
			{
				tmp.connectionStart = connectionStart.Clone();
			}

			if (connectionEnd != null)
			{
				tmp.connectionEnd = connectionEnd.Clone();
			}

			return tmp;
		}

		public override string ToString()
		{
			// Output order is always locking, start, end, whatever order the input had.
			string tmp = "<p:cNvCxnSpPr>";

			if (connectionShapeLocking != null)
			{
				tmp = tmp + connectionShapeLocking.ToString();
			}

			if (connectionStart != null)
			{
				tmp = tmp + connectionStart.ToString();
			}

			if (connectionEnd != null)
			{
				tmp = tmp + connectionEnd.ToString();
			}

			tmp = tmp + "</p:cNvCxnSpPr>";

			return tmp;
		}

		/// <summary>
		/// Compares the local name only and does not check the namespace.
		/// </summary>
		internal static bool IsValidStartTag(string xmlLocalName)
		{
			if (xmlLocalName == "cNvCxnSpPr")
			{
				return true;
			}

			return false;
		}

		internal ConnectionShapeLocking ConnectionShapeLocking
		{
			get { return connectionShapeLocking; }
			set { connectionShapeLocking = value; }
		}

		internal ConnectionStart ConnectionStart
		{
			get { return connectionStart; }
			set { connectionStart = value; }
		}

		internal ConnectionEnd ConnectionEnd
		{
			get { return connectionEnd; }
			set { connectionEnd = value; }
		}
	}
}
