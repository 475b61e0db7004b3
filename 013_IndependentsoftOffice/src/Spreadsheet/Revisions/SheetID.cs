/*
 * Wraps the integer val of a spreadsheetML sheetId element, with -1 meaning no value. Parse reads
 * the value and moves the reader to the end of the element, Clone copies it, and ToString writes a
 * self-closing sheetId that carries val only when it is above -1.
 */
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class SheetID
    {
        private int id = -1;

        public SheetID()
        {
        }

        internal SheetID(XmlStreamReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlStreamReader reader)
        {
            string val = reader.Reader.GetAttribute("val");
            if (val != null && val.Length > 0)
            {
                id = int.Parse(val);
            }

            // Advances until the reader sits on a sheetId in S that is an end tag or an empty
            // element, so the caller resumes after this element. On <sheetId val="2"/> no Read
            // happens at all.
            while (reader.Reader.LocalName != "sheetId" || reader.Reader.NamespaceURI != Namespace.S ||
                (reader.Reader.NodeType != XmlNodeType.EndElement && !reader.Reader.IsEmptyElement))
            {
                reader.Reader.Read();
            }
        }

        public SheetID Clone()
        {
            return new SheetID() { id = this.id };
        }

        public override string ToString()
        {
            string attributes = "";

            if (id > -1)
            {
                attributes = attributes + " val=\"" + this.id.ToString() + "\"";
            }

            return "<sheetId" + attributes + "/>";
        }

        public int ID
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
    }
}
