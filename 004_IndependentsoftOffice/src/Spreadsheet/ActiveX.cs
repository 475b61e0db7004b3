/*
 * Holds one embedded control part of a spreadsheet package as its file name and raw XML bytes,
 * plus an optional relationship buffer and a map of further parts keyed by string. The reading
 * constructor stores the bytes and at once pulls the classid and persistence attributes from an
 * ocx root element. Clone gives a separate object that still shares the same byte arrays.
 */
namespace Independentsoft.Office.Spreadsheet
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    /// <include file='Spreadsheet.xml' path='Spreadsheet/ActiveX/class[@name="ActiveX"]/description/*' />
    internal class ActiveX
    {
        private string fileName;
        private byte[] buffer;
        private byte[] relationshipBuffer;
        /// <summary>
        /// Starts empty; Clone fills its own new dictionary with the same keys and array
        /// references, so adding or removing entries on a copy leaves the source untouched.
        /// </summary>
        private IDictionary<string, byte[]> referencedParts = new Dictionary<string, byte[]>();

        string classId;
        string persistence;

        /// <include file='Spreadsheet.xml' path='Spreadsheet/ActiveX/constructor_xml[@name="DefaultConstructor"]/*' />
        public ActiveX()
        {

        }

        internal ActiveX(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            this.buffer = buffer;
            // Parsing runs during construction, so ClassId and Persistence are ready once the
            // object exists.
            this.ParseOcx();
        }

        private void ParseOcx()
        {
            // Null or empty content leaves both classId and persistence null.
            if (this.buffer == null || this.buffer.Length == 0)
            {
                return;
            }

            // An XmlException from malformed content is caught and ignored, leaving unread
            // attributes null.
            try
            {
                using (MemoryStream stream = new MemoryStream(this.buffer))
                {
                    InternalXmlReader reader = new InternalXmlReader(stream);

                    if (reader.XmlReader.LocalName == "ocx")
                    {
                        // XmlReader.GetAttribute returns null for an absent attribute, and any
                        // root name other than ocx leaves both fields null.
                        this.classId = reader.XmlReader.GetAttribute("classid", "http://schemas.microsoft.com/office/2006/activeX");
                        this.persistence = reader.XmlReader.GetAttribute("persistence", "http://schemas.microsoft.com/office/2006/activeX");
                    }
                }
            }
            catch (XmlException)
            {

            }
        }

        internal ActiveX Clone()
        {
            ActiveX copy = new ActiveX();

            copy.fileName = this.fileName;
            // Array references are assigned, not copied, so edits to the bytes through either
            // object show in both.
            copy.buffer = this.buffer;
            copy.relationshipBuffer = this.relationshipBuffer;
            copy.classId = this.classId;
            copy.persistence = this.persistence;

            foreach (KeyValuePair<string, byte[]> item in this.referencedParts)
            {
                copy.referencedParts.Add(item.Key, item.Value);
            }

            return copy;
        }

        internal string FileName
        {
            get { return this.fileName; }
        }

        internal byte[] Buffer
        {
            get { return this.buffer; }
        }

        internal byte[] RelationshipBuffer
        {
            get { return this.relationshipBuffer; }
            set { this.relationshipBuffer = value; }
        }

        internal IDictionary<string, byte[]> ReferencedParts
        {
            get { return this.referencedParts; }
        }

        internal string ClassId
        {
            get { return this.classId; }
        }

        internal string Persistence
        {
            get { return this.persistence; }
        }
    }
}
