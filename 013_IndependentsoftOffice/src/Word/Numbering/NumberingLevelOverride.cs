/*
 * Holds one numbering level override: a level index (w:ilvl), an optional restart number and an
 * optional replacement level, read from w:lvlOverride and written back. Both integers use -1 to
 * mean absent, and ToString then omits the matching attribute or element. Parse takes the ilvl
 * attribute while the reader is still on the start tag, then scans the children until the matching
 * end or empty tag. Clone copies the integers and deep-copies the level.
 */
using Independentsoft.Office;
using System.Xml;

namespace Independentsoft.Office.Word.Numbering
{
    public class NumberingLevelOverride
    {
        private NumberingLevel level = null;        
        /// <summary>
        /// Level index from ilvl; -1 means the attribute is not written.
        /// </summary>
        private int id = -1; 
        /// <summary>
        /// Restart number from startOverride; -1 means no startOverride element is written.
        /// </summary>
        private int start = -1;
        
        public NumberingLevelOverride()
        {       
        }

        internal NumberingLevelOverride(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "lvlOverride";

            // Must be read before the loop's Read calls move the reader off the lvlOverride start
            // element.
            string val = reader.XmlReader.GetAttribute("ilvl", Namespace.W);

            if (val != null && val.Length > 0)
            {
                this.id = Util.ParseInt(val);
            }

            while (true)
            {
                // If a child element appears twice, its later occurrence replaces the earlier
                // value.
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "lvl") && (reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    this.level = new NumberingLevel(reader);
                }                
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "startOverride") && (reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    string startString = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty val leaves start at -1, so nothing is written for it
                    // later.
                    if (startString != null && startString.Length > 0)
                    {
                        this.start = Util.ParseInt(startString);
                    }
                }

                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsEmptyElement == true)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumberingLevelOverride Clone()
        {
            NumberingLevelOverride numberingLevelOverride = new NumberingLevelOverride();

            numberingLevelOverride.id = this.id;

            if (this.level != null)
            {
                numberingLevelOverride.level = this.level.Clone();
            }

            numberingLevelOverride.start = this.start;

            return numberingLevelOverride;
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

        public NumberingLevel Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        public int Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        public override string ToString()
        {
            string str = "";

            // With id 2, start 5 and no level this gives <w:lvlOverride
            // w:ilvl="2"><w:startOverride w:val="5" /></w:lvlOverride>.
            if (id > -1)
            {
                str = str + "<w:lvlOverride w:ilvl=\"" + id.ToString() + "\">";
            }
            else
            {
                str = "<w:lvlOverride>";
            }

            // startOverride is always written before the level, whatever order the source had.
            if (start > -1)
            {
                str = str + "<w:startOverride w:val=\"" + start.ToString() + "\" />";
            }

            if (level != null)
            {
                str = str + level.ToString();
            }

            str = str + "</w:lvlOverride>";

            return str;
        }
    }
}
