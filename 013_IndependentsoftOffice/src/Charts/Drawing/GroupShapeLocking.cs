/*
 * Reads, copies and writes the cdr:cNvGrpSpPr element, and keeps only its a:grpSpLocks child as a
 * drawing-level group shape locking object. It takes an InternalXmlReader and passes the inner
 * locking constructor the bare XmlReader.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class GroupShapeLocking
	{
		private Independentsoft.Office.Drawing.GroupShapeLocking groupShapeLocking;

		internal GroupShapeLocking()
		{
		}

		internal GroupShapeLocking(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endTagName = "cNvGrpSpPr";

			// The loop moves one node at a time. It stops on the cNvGrpSpPr end tag in the Cdr
			// namespace, or at once when that element is self-closing. Any extLst content is read
			// past and dropped.
			while (true)
			{
				if (reader.XmlReader.LocalName == "grpSpLocks" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						groupShapeLocking = new Independentsoft.Office.Drawing.GroupShapeLocking(reader.XmlReader);
					}
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// <extLst> element
						reader.XmlReader.ReadInnerXml();
					}
				}

				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal GroupShapeLocking Clone()
		{
			GroupShapeLocking clone = new GroupShapeLocking();

			if (groupShapeLocking != null)
			{
				clone.groupShapeLocking = groupShapeLocking.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			string xml = "<cdr:cNvGrpSpPr>";

			if (groupShapeLocking != null)
			{
				xml += groupShapeLocking.ToString();
			}

			xml += "</cdr:cNvGrpSpPr>";
			return xml;
		}

		internal static bool IsNullOrEmpty(string xml)
		{
			// Matches only the wrapper that ToString writes when Locking is null, so a null input
			// returns false.
			if (xml == "<cdr:cNvGrpSpPr></cdr:cNvGrpSpPr>")
			{
				return true;
			}

			return false;
		}

		internal Independentsoft.Office.Drawing.GroupShapeLocking Locking
		{
			get { return groupShapeLocking; }
			set { groupShapeLocking = value; }
		}
	}
}
