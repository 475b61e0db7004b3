/*
 * Models a paragraph's numbering reference (w:numPr): a numbering id, a level index, and two
 * tracked-change records for inserted numbering and previous numbering. Parse scans the children
 * in any order until the numPr end or empty tag. ToString writes ilvl, numId, numberingChange and
 * ins in that fixed order, each only when present. The integers use -1 for absent. Both change
 * records are created up front and only replaced by parsing, so Clone and ToString call them
 * without null checks. Their output is filtered through static emptiness tests.
 */
using Independentsoft.Office;
using System.Xml;

namespace Independentsoft.Office.Word.Numbering
{
    public class NumberingReference
    {   
        /// <summary>
        /// Level index (ilvl); -1 leaves it out of the markup.
        /// </summary>
        private int numberingLevelID = -1;
        /// <summary>
        /// Numbering id (numId); -1 leaves it out of the markup.
        /// </summary>
        private int numberingID = -1;
        private InsertedNumberingProperties insertedNumberingProperties = new InsertedNumberingProperties();
        private PreviousParagraphNumberingProperties previousParagraphNumberingProperties = new PreviousParagraphNumberingProperties();
        
        public NumberingReference()
        {       
        }

        /// <summary>
        /// The level stays -1, so only numId is written for the level part.
        /// </summary>
        public NumberingReference(int numberingID)
        {
            this.numberingID = numberingID;  
        }

        public NumberingReference(int numberingID, int numberingLevelID)
        {
            this.numberingID = numberingID;
            this.numberingLevelID = numberingLevelID; 
        }

        internal NumberingReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "numPr";

            while (true)
            {
                // A repeated child overwrites the earlier value. A missing or empty val attribute
                // leaves the field at -1.
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "ilvl") && (reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        this.numberingLevelID = Util.ParseInt(val);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "numId") && (reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        this.numberingID = Util.ParseInt(val);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Replaces the object created at field initialisation, so any default state is
                    // discarded.
                    insertedNumberingProperties = new InsertedNumberingProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "numberingChange" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A numberingChange child becomes the previous-numbering record, which
                    // ToString writes before ins.
                    previousParagraphNumberingProperties = new PreviousParagraphNumberingProperties(reader);
                }

                // Checked after the child branches in the same pass, so a start tag is dispatched
                // first and the end tag ends the loop when reached.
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

        public NumberingReference Clone()
        {
            NumberingReference numberingProperties = new NumberingReference();

            // Both change records are deep-copied, so editing the clone's records does not affect
            // this instance.
            numberingProperties.insertedNumberingProperties = this.insertedNumberingProperties.Clone();
            numberingProperties.numberingID = this.numberingID;
            numberingProperties.numberingLevelID = this.numberingLevelID;
            numberingProperties.previousParagraphNumberingProperties = this.previousParagraphNumberingProperties.Clone();

            return numberingProperties;
        }

        public int NumberingLevelID
        {
            get
            {
                return numberingLevelID;
            }
            set
            {
                numberingLevelID = value;
            }
        }

        public int NumberingID
        {
            get
            {
                return numberingID;
            }
            set
            {
                numberingID = value;
            }
        }

        /// <summary>
        /// Getter only: callers change the returned record in place instead of replacing it.
        /// </summary>
        public InsertedNumberingProperties InsertedNumberingProperties
        {
            get
            {
                return insertedNumberingProperties;
            }
        }

        public PreviousParagraphNumberingProperties PreviousParagraphNumberingProperties
        {
            get
            {
                return previousParagraphNumberingProperties;
            }
        }

        public override string ToString()
        {
            string str = "<w:numPr>";

            // new NumberingReference(4, 0) yields <w:ilvl w:val="0" /> then <w:numId w:val="4" />,
            // followed by any change-record markup that passes its emptiness test.
            if (numberingLevelID > -1)
            {
                str = str + "<w:ilvl w:val=\"" + numberingLevelID.ToString() + "\" />";
            }
            if (numberingID > -1)
            {
                str = str + "<w:numId w:val=\"" + numberingID.ToString() + "\" />";
            }

            string prevXml = previousParagraphNumberingProperties.ToString();

            // IsNullOrEmpty matches only the exact string written when no attribute is set. A
            // record with any attribute is written.
            if (!PreviousParagraphNumberingProperties.IsNullOrEmpty(prevXml))
            {
                str = str + prevXml;
            }

            string insXml = insertedNumberingProperties.ToString();

            // InsertedNumberingProperties.IsEmpty decides whether the ins markup is written.
            if (!InsertedNumberingProperties.IsEmpty(insXml))
            {
                str = str + insXml;
            }

            str = str + "</w:numPr>";

            return str;
        }
    }
}
