/*
 * Wraps the list of selected mail merge records kept in a separate recipient data part, laid out
 * as w:recipientData/w:recipients as in the sample above. The byte array constructor parses such a
 * part, creating a RecipientData at each w:recipientData start tag it lands on. ToString writes
 * the list back in the same layout, which OfficeDataSourceObjectSettings hands to the shared
 * objects when saving.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

//Sample:
//<w:recipientData>
//    <w:recipients>
//        <w:recipientData>
//            <w:active w:val="1" />
//            <w:column w:val="1" />
//            <w:uniqueTag w:val="53B4B108" />
//        </w:recipientData>
//        <w:recipientData>
//            <w:active w:val="1" />
//            <w:column w:val="2" />
//            <w:uniqueTag w:val="53B4B199" />
//        </w:recipientData>
//        <w:recipientData>
//            <w:active w:val="1" />
//            <w:column w:val="3" />
//            <w:uniqueTag w:val="53B4B277" />
//        </w:recipientData>
//    </w:recipients>
//</w:recipientData>

namespace Independentsoft.Office.Word.MailMerge
{
    /// <summary>
    /// Represents recipients which are selected for a mail merge operation
    /// </summary>
    public class Recipients
    {
        private IList<RecipientData> recipientsData = new List<RecipientData>();

        public Recipients()
        {

        }

        internal Recipients(IList<RecipientData> recipientsData)
        {
            // Keeps the caller's list itself, not a copy, so later changes to that list show up in
            // ToString.
            this.recipientsData = recipientsData;
        }

        internal Recipients(byte[] bytes)
        {
            Parse(bytes);
        }

        private void Parse(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                InternalXmlReader xmlConfigReader = new InternalXmlReader(stream);

                // In the sample, the outer wrapper's start tag begins the first record. That
                // record reads on through the first inner element's fields and stops at its end
                // tag, so the sample yields three records. The scan then resumes after each
                // record's end tag.
                do
                {
                    if (xmlConfigReader.XmlReader.IsStartElement() && xmlConfigReader.XmlReader.LocalName == "recipientData" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        RecipientData recipientData = new RecipientData(xmlConfigReader);
                        recipientsData.Add(recipientData);
                    }
                } while (xmlConfigReader.XmlReader.Read());
            }
        }

        public Recipients Clone()
        {
            Recipients clone = new Recipients();

            // Each record is cloned, so the copy shares no RecipientData objects with this
            // instance.
            foreach(RecipientData recipientData in recipientsData)
            {
                clone.recipientsData.Add(recipientData.Clone());
            }

            return clone;
        }

        public override string ToString()
        {
            // The same wrapper layout that Parse reads, so the output of ToString can be parsed
            // back into the same records.
            string stumpXmlString = "<w:recipientData><w:recipients>";

            for(int i = 0; i < recipientsData.Count; i++)
            {
                stumpXmlString = stumpXmlString + recipientsData[i].ToString();
            }    

            stumpXmlString = stumpXmlString + "</w:recipients></w:recipientData>";

            return stumpXmlString;
        }

        /// <summary>
        /// Gets recipients mail merge data source records.
        /// </summary>
        public IList<RecipientData> RecipientsData
        {
            get { return recipientsData; }
        }
    }
}
