/*
 * Holds the group-specific non-visual drawing settings of a chart-drawing group (cdr:cNvGrpSpPr):
 * an optional grpSpLocks locking object and an optional extension list. It can be read from XML,
 * deep-copied and written back. Both fields stay null unless they are parsed or set.
 */
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class GroupShapeNonVisualDrawingProperties
	{
        private Independentsoft.Office.Drawing.GroupShapeLocking locking = null;
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;

		public GroupShapeNonVisualDrawingProperties()
		{

		}

        internal GroupShapeNonVisualDrawingProperties(InternalXmlReader reader)
        {
			Parse(reader);
        }
        /// <summary>
        /// Starts on the cNvGrpSpPr start tag. The loop matches by name only, with no depth check.
        /// A self-closing cNvGrpSpPr therefore ends the loop on its first pass.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string objectName = "cNvGrpSpPr";

            while (true)
            {
				if (reader.XmlReader.LocalName == "grpSpLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// The locking object is built from the raw XmlReader, while the extension list
					// below takes the wrapping InternalXmlReader.
					locking = new Independentsoft.Office.Drawing.GroupShapeLocking(reader.XmlReader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}
				
                if (reader.XmlReader.LocalName == objectName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies only the parts that are present, so null fields stay null in the copy.
        /// </summary>
        internal GroupShapeNonVisualDrawingProperties Clone()
		{
			GroupShapeNonVisualDrawingProperties cloned = new GroupShapeNonVisualDrawingProperties();

			if (locking != null)
			{
				cloned.locking = locking.Clone();
			}
			if (extensionList != null)
			{
				cloned.extensionList = extensionList.Clone();
			}
            
            return cloned;			
		}

        public override string ToString()
        {
			// Always writes both tags, even when both parts are null. In that case the result is
			// exactly the string IsEmpty tests for.
			string xml = "<cdr:cNvGrpSpPr>";

			if (locking != null)
			{
                xml += locking.ToString();
			}
			if (extensionList != null)
			{
				xml += extensionList.ToXml("a:extLst");
			}

			xml += "</cdr:cNvGrpSpPr>";

			return xml;
        }

		/// <summary>
		/// Returns true only for an exact, character-for-character match with the empty element
		/// ToString writes. Any whitespace or attribute makes it false.
		/// </summary>
		internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:cNvGrpSpPr></cdr:cNvGrpSpPr>")
            {
                return true;
            }

            return false;
        }

        internal Independentsoft.Office.Drawing.GroupShapeLocking Locking
        {
            get
            {
                return locking;
            }
            set
            {
                locking = value;
            }
        }
    }
}
