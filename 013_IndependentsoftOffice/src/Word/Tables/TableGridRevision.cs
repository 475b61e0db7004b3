/*
 * Records a tblGridChange revision mark by its id only. Parse reads the id attribute, then skips
 * every node through the closing or self-closing tblGridChange, so any earlier grid inside it is
 * discarded. ToString always writes an empty tblGrid child.
 */
using System;

namespace Independentsoft.Office.Word.Tables
{
    public class TableGridRevision : Markup
    {
        public TableGridRevision()
        {                
        }

        internal TableGridRevision(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            string localName = reader.XmlReader.GetAttribute("id", Namespace.W);
            if (localName != null && localName.Length > 0)
            {
                // Convert.ToInt64 throws on id text that is not an integer.
                ID = Convert.ToInt64(localName);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "tblGridChange" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public TableGridRevision Clone()
		{
			TableGridRevision clone = new TableGridRevision();
			clone.ID = this.ID;	
			return clone;
		}

		public override string ToString()
		{
			string bookmarkIDAttribute = "";

			// The id attribute is written only when ID is zero or greater; negative values omit
			// it.
			if(ID > -1)
			{
				bookmarkIDAttribute = " w:id=\"" + ID + "\"";
			}

			return "<w:tblGridChange" + bookmarkIDAttribute + ">" + "<w:tblGrid />" + "</w:tblGridChange>";
		}
    }
}
