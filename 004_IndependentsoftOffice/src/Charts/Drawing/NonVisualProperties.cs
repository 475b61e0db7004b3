/*
 * Holds the identity of a chart-drawing element (cdr:cNvPr): id, name, description, hidden flag
 * and an optional extension list. Parse reads the attributes from the start tag and then an extLst
 * child if one is present. ToString always writes id and name, filling in defaults when they are
 * null. It writes descr and hidden only when they are set, and makes the element self-closing when
 * there is no extension list.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class NonVisualProperties
	{
        /// <summary>
        /// Strings stay null unless read or set. ToString then writes the default id 1 and an empty
        /// name.
        /// </summary>
        private string id = null;
        private string name = null;
        private string description = null;
        private bool isHidden = false;
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;

		internal NonVisualProperties()
		{

		}

        internal NonVisualProperties(InternalXmlReader reader)
        {
			Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string objectName = "cNvPr";
			// Attributes must be taken before the loop moves the reader off the cNvPr start tag. A
			// missing attribute yields null here.
			id = reader.XmlReader.GetAttribute("id");
			name = reader.XmlReader.GetAttribute("name");
			description = reader.XmlReader.GetAttribute("descr");

			// An empty or missing hidden attribute leaves isHidden false. Otherwise
			// ChartsEnumUtil.ParseBoolean decides the value.
			string hiddenAttribute = reader.XmlReader.GetAttribute("hidden");
            if (hiddenAttribute != null && hiddenAttribute.Length > 0)
            {
                isHidden = ChartsEnumUtil.ParseBoolean(hiddenAttribute);
            }

            while (true)
            {
				if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}
				
                // A self-closing cNvPr, which is common when there is no extLst, ends the loop on
                // the first pass.
                if (reader.XmlReader.LocalName == objectName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The string fields can be shared because strings are immutable. Only the extension list
        /// needs a real copy.
        /// </summary>
        internal NonVisualProperties Clone()
        {
            NonVisualProperties cloned = new NonVisualProperties();

			cloned.description = description;
			cloned.id = id;
			cloned.isHidden = isHidden;
			cloned.name = name;
			if (extensionList != null)
			{
				cloned.extensionList = extensionList.Clone();
			}
            
            return cloned;
        }

        public override string ToString()
        {
			string attributes = "";

			// Example: with id and name both null, this gives id="1" and an empty name attribute.
			// Values are escaped before they go inside the quotes.
			attributes += " id=\"" + Util.EncodeEscapeCharacters(id != null ? id : "1") + "\"";
			attributes += " name=\"" + Util.EncodeEscapeCharacters(name != null ? name : "") + "\"";

			if (description != null)
			{
				attributes += " descr=\"" + Util.EncodeEscapeCharacters(description) + "\"";
			}
			// Only a true flag is written, as hidden="1". False is expressed by leaving the
			// attribute out.
			if (isHidden)
			{
				attributes += " hidden=\"1\"";
			}

            string xml;

            if (extensionList != null)
			{
				xml = "<cdr:cNvPr" + attributes + ">" + extensionList.ToXml("a:extLst") + "</cdr:cNvPr>";
			}
            else
			{
				// Self-closing form, used whenever no extension list is present.
				xml = "<cdr:cNvPr" + attributes + "/>";
			}

			return xml;
        }

		/// <summary>
		/// Returns true only for the exact string shown, with no attributes at all.
		/// </summary>
		internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:cNvPr/>")
            {
                return true;
            }

            return false;
        }

        internal string ID
        {
            get
            { 
                return id;
            }
            set
            { 
                id = value;
            }
        }

		internal string Name
		{
			get
			{ 
				return name;
			}
			set
			{ 
				name = value;
			}
		}

		internal string Description
		{
			get
			{ 
				return description;
			}
			set
			{ 
				description = value;
			}
		}

		internal bool IsHidden
		{
			get
			{ 
				return isHidden;
			}
			set
			{ 
				isHidden = value;
			}
		}
    }
}
