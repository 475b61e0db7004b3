/*
 * Carries one workbook sheet entry: its name, numeric sheet id, visibility state, and the
 * relationship id that links to the sheet's part. Parse reads these from the reader's current
 * sheet element, taking the relationship id from the relationships namespace, and then moves the
 * reader to the element's end. Unset values are null, -1 or SheetVisibilityType.None, and ToString
 * leaves those attributes out. The class itself is internal, so only code in this assembly can
 * create or use it.
 */
using System.Xml;


namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Provides sheet general information.
    /// </summary>
    class SheetInfo
    {
        private int id = -1;
        private string relationshipID;
        private string name;
        private SheetVisibilityType visibilityState = SheetVisibilityType.None;

        /// <summary>
        /// Initializes a new instance of the SheetInfo class.
        /// </summary>
        internal SheetInfo()
        {
        }

        internal SheetInfo(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "sheet";
            // The relationship id is matched by namespace URI rather than by prefix, so it is
            // found whatever prefix the source binds to that namespace. ToString writes it back as
            // r:id.
            relationshipID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            name = reader.XmlReader.GetAttribute("name");

            string idString = reader.XmlReader.GetAttribute("sheetId");
            string visibilityStateString = reader.XmlReader.GetAttribute("state");

            if(idString != null && idString.Length > 0)
            {
                // A missing or empty sheetId keeps -1, and non-integer text makes int.Parse throw.
                id = int.Parse(idString);
            }

            if(visibilityStateString != null && visibilityStateString.Length > 0)
            {
                visibilityState = SpreadsheetEnumUtil.ParseSheetVisibilityType(visibilityStateString);
            }   

            // Leaves the reader on the sheet end tag, or on the start tag when the element is
            // empty, skipping any children.
            while (true)
            {
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }        
        }

        internal SheetInfo Clone()
        {
            SheetInfo info = new SheetInfo();
            info.relationshipID = relationshipID;
            info.name = name;
            info.id = id;
            info.visibilityState = visibilityState;

            return info;
        }

        public override string ToString()
        {
            string attributes = "";

            if(name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if(id > -1)
            {
                attributes += " sheetId=\"" + id.ToString() + "\"";
            }

            // SheetVisibilityType.None stands for no state attribute, so it is never written out.
            if(visibilityState != SheetVisibilityType.None)
            {
                attributes += " state=\"" + SpreadsheetEnumUtil.ParseSheetVisibilityType(visibilityState) + "\"";
            }

            if(relationshipID != null)
            {
                attributes += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
            }

            // The order is name, sheetId, state, r:id. For example, name "Data", id 2 and
            // relationship "rId3" give <sheet name="Data" sheetId="2" r:id="rId3"/>. The r prefix
            // must be bound in the XML that receives this string.
            return "<sheet" + attributes + "/>";
        }

        internal string RelationshipID
        {
            get
            {
                return relationshipID;
            }
            set
            {
                relationshipID = value;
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

        /// <summary>
        /// Setting -1 or lower drops sheetId from the ToString output.
        /// </summary>
        internal int ID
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
        internal SheetVisibilityType VisibilityState
        {
            get
            {
                return visibilityState;
            }
            set
            {
                visibilityState = value;
            }
        }
    }
}
