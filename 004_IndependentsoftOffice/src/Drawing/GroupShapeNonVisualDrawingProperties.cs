/*
 * Holds the group-specific part of a group's non-visual properties, that is, its locking settings
 * and an optional extension list, and converts it to and from cNvGrpSpPr XML.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class GroupShapeNonVisualDrawingProperties
    {
 	    private GroupShapeLocking locking;
	    private ExtensionList extensionList;

        public GroupShapeNonVisualDrawingProperties()
        {
        }

        internal GroupShapeNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Unlike GroupShape.Parse, this loop does not track depth and stops at the first
        /// cNvGrpSpPr end tag; a self-closing &lt;a:cNvGrpSpPr/&gt; stops it on the first pass with
        /// both fields null.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "cNvGrpSpPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "grpSpLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // GroupShapeLocking is given the underlying XmlReader rather than the wrapper
                    // that ExtensionList receives.
                    locking = new GroupShapeLocking(reader.XmlReader);
                }
		        else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
				    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
		
		/// <summary>
		/// Either field may be null; only the fields that are set are cloned, so a null stays null
		/// in the copy.
		/// </summary>
		internal GroupShapeNonVisualDrawingProperties Clone()
        {
			GroupShapeNonVisualDrawingProperties newObject = new GroupShapeNonVisualDrawingProperties();
            if (locking != null)
            {
                newObject.locking = locking.Clone();
            }
            if (extensionList != null)
            {
                newObject.extensionList = extensionList.Clone();
            }
			return newObject;
        }

		/// <summary>
		/// When both children are absent, only the two tags are written, which is the exact text
		/// IsEmpty checks for.
		/// </summary>
		public override string ToString()
		{
			string value = "<a:cNvGrpSpPr>";

            if (locking != null)
            {			
				value += locking.ToString();
            }
            if (extensionList != null)
            {			
				value += extensionList.ToXml("a:extLst");
            }
			value += "</a:cNvGrpSpPr>";
			return value;
		}

        /// <summary>
        /// Plain string equality: true only for that exact serialization, so any whitespace,
        /// attribute or child makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:cNvGrpSpPr></a:cNvGrpSpPr>")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }
        internal GroupShapeLocking Locking
        {
            get { return locking; }
            set { locking = value; }
        }
    }
}
