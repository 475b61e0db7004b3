/*
 * Holds one old-to-new group ID pair from an o:entry element in the office namespace, copies it,
 * and writes it back as a self-closing o:entry tag. The internal constructor hands the shared
 * reader to Parse, which reads both attributes and then advances the reader until it stands on the
 * end of this entry, so the caller resumes right after it.
 */
using System;
using System.Xml;


namespace Independentsoft.Office.Vml
{
    public class RegroupEntry
    {
        private int newGroupID;
        private int oldGroupID;

        public RegroupEntry()
        {
        }

        internal RegroupEntry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "entry";

            // A missing or empty attribute leaves its field at 0, and a value that is not a whole
            // number makes Int32.Parse throw.
            string strNewGroupID = reader.XmlReader.GetAttribute("new");
            string strOldGroupID = reader.XmlReader.GetAttribute("old");

            if (strNewGroupID != null && strNewGroupID.Length > 0)
            {
                newGroupID = Int32.Parse(strNewGroupID);
            }


            if (strOldGroupID != null && strOldGroupID.Length > 0)
            {
                oldGroupID = Int32.Parse(strOldGroupID);
            }

            // For a self-closing entry, IsEmptyElement is already true on the start tag, so the
            // loop breaks without reading further.
            while (true)
            {

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RegroupEntry Clone()
        {
            RegroupEntry clone = new RegroupEntry();

            clone.newGroupID = newGroupID;
            clone.oldGroupID = oldGroupID;


            return clone;
        }

        public override string ToString()
        {
            string element = "";


            // Each attribute is written only when its value is 0 or more, so a value of -1 leaves
            // it out.
            if (newGroupID > -1)
            {
                element += " new=\"" + newGroupID.ToString() + "\"";
            }

            if (oldGroupID > -1)
            {
                element += " old=\"" + oldGroupID.ToString() + "\"";
            }

            return "<o:entry" + element + "/>";
        }


        public int NewGroupID
        {
            get { return newGroupID; }
            set { newGroupID = value; }
        }

        public int OldGroupID
        {
            get { return oldGroupID; }
            set { oldGroupID = value; }
        }
    }
}
