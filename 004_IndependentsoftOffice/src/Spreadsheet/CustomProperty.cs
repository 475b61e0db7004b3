/*
 * Represents a customPr element: a name plus a relationship id that points at a part of the
 * package. On reading, an internal relationship is resolved to a path under the workbook's
 * worksheets folder, and that part's bytes and file name are taken from the input file table of
 * the workbook held by SharedSpreadsheet. ToString writes only the name and r:id attributes.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class CustomProperty
	{
		private string name;
        private string relationshipID;
        internal string fileName;
        internal byte[] buffer;
        
		public CustomProperty()
		{
		}

		internal CustomProperty(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string end = "customPr";

			name = reader.XmlReader.GetAttribute("name");
			relationshipID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

			// Nothing is resolved when there is no id or the reader has no relationship set, and
			// targets whose TargetMode is External are skipped.
			if (relationshipID != null && reader.Relationship != null)
			{
				RelationshipItem item = reader.Relationship.Items[relationshipID];
				
				if (item != null && item.Target != null && item.TargetMode != "External")
				{
					SharedSpreadsheet shared = SharedSpreadsheet.GetInstance();
					string path = Util.ResolvePartPath(shared.Workbook.mainDocumentFolderName + "/worksheets", item.Target);
					buffer = shared.Workbook.inputFileTable[path];
                    // fileName is the text after the last slash. For a Target of "a/b/c.bin",
                    // LastIndexOf gives 3 and Substring(4) gives "c.bin"; with no slash, the index
                    // -1 yields the whole target.
                    int index = item.Target.LastIndexOf("/");
                    fileName = item.Target.Substring(index + 1);
				}
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public CustomProperty Clone()
		{
			CustomProperty copy = new CustomProperty();

			copy.name = this.name;
			copy.relationshipID = this.relationshipID;
			copy.fileName = this.fileName;
			// The copy refers to the same byte array, not a duplicate.
			copy.buffer = this.buffer;

			return copy;
		}

		public override string ToString()
		{
			string text = "";

			if(name != null)
				text += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

			if(relationshipID != null)
                text += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";

			return "<customPr" + text + "/>";
		}

		public string Name
		{
			get {return name;}
			set {name = value;}
		}

        public string RelationshipID
        {
            get { return relationshipID; }
            set { relationshipID = value; }
        }        
	}
}
