/*
 * Models the workbookProtection element of a spreadsheet workbook. An internal constructor reads
 * the element's attributes from an InternalXmlReader, and ToString writes them back as one
 * self-closing XML element. The lock flags and the two passwords are exposed through properties.
 * The algorithm, hash, salt and spin-count strings have no property, so they are carried unchanged
 * from Parse through Clone to ToString. IsEmpty lets a caller recognise serialized output that has
 * no attributes, which is what a default-constructed instance produces.
 */
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Independentsoft.Office.Spreadsheet
{  
	public class WorkbookProtection
	{
        private bool lockRevisions;
        private bool lockStructure;
        private bool lockWindows;
        private string revisionsPassword;
        private string password;
        /// <summary>
        /// Parse sets present to true and Clone copies it, but ToString never reads it, so it only
        /// records that the instance came from a parsed element.
        /// </summary>
        internal bool present;
        /// <summary>
        /// Each of these eight strings holds the raw attribute text, or null when the attribute is
        /// absent. The spin counts are kept as text and are never parsed as numbers here.
        /// </summary>
        private string revisionsAlgorithmName;
        private string revisionsHashValue; 
        private string revisionsSaltValue; 
        private string revisionsSpinCount;
        private string workbookAlgorithmName;
        private string workbookHashValue; 
        private string workbookSaltValue; 
        private string workbookSpinCount;
       
        /// <summary>
        /// Leaves every flag false and every string null, so ToString returns
        /// "&lt;workbookProtection/&gt;" and IsEmpty reports true for that text.
        /// </summary>
        public WorkbookProtection()
        {           
        }      

        /// <summary>
        /// Expects the reader to be positioned on a workbookProtection start element, because Parse
        /// reads attributes from the current node before it moves.
        /// </summary>
        internal WorkbookProtection(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string mainElement = "workbookProtection";

            // The attribute is read as lockRevision, in the singular, and ToString writes that
            // same name, so the flag round-trips.
            string lockRevisionText = reader.XmlReader.GetAttribute("lockRevision");
            string lockStructureText = reader.XmlReader.GetAttribute("lockStructure");
            string lockWindowsText = reader.XmlReader.GetAttribute("lockWindows");
            string revisionsPasswordText = reader.XmlReader.GetAttribute("revisionsPassword");
            string passwordText = reader.XmlReader.GetAttribute("workbookPassword");
            // Set before any attribute is checked, so an element with no attributes at all still
            // counts as present.
            this.present = true;
            this.revisionsAlgorithmName = reader.XmlReader.GetAttribute("revisionsAlgorithmName");
            this.revisionsHashValue = reader.XmlReader.GetAttribute("revisionsHashValue"); 
            this.revisionsSaltValue = reader.XmlReader.GetAttribute("revisionsSaltValue"); 
            this.revisionsSpinCount = reader.XmlReader.GetAttribute("revisionsSpinCount");
            this.workbookAlgorithmName = reader.XmlReader.GetAttribute("workbookAlgorithmName");
            this.workbookHashValue = reader.XmlReader.GetAttribute("workbookHashValue");
            this.workbookSaltValue = reader.XmlReader.GetAttribute("workbookSaltValue");
            this.workbookSpinCount = reader.XmlReader.GetAttribute("workbookSpinCount");
            
            // An absent or empty attribute leaves the flag at its default of false, so
            // ParseBoolean never receives empty text.
            if (lockRevisionText != null && lockRevisionText.Length > 0)
            {
                lockRevisions = SpreadsheetEnumUtil.ParseBoolean(lockRevisionText);
            }
            
            if (lockStructureText != null && lockStructureText.Length > 0)
            {
                lockStructure = SpreadsheetEnumUtil.ParseBoolean(lockStructureText);
            }
            
            if (lockWindowsText != null && lockWindowsText.Length > 0)
            {
                lockWindows = SpreadsheetEnumUtil.ParseBoolean(lockWindowsText);
            }

            // Unlike the flags, an empty password attribute is kept as an empty string rather than
            // dropped, so ToString will still write the attribute.
            if (revisionsPasswordText != null)
            {
                revisionsPassword = revisionsPasswordText;
            }

            if (passwordText != null)
            {
                password = passwordText;
            }
            
            // Skips any child content until the reader reaches this element's closing tag in
            // namespace Util.S. For a self-closing element, IsEmptyElement is already true, so
            // Read is never called and the reader stays on the element itself.
            while (true) 
            {
                if (reader.XmlReader.LocalName == mainElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies all fourteen fields, including present and the hash fields that have no property.
        /// Strings are immutable, so sharing their references gives an independent copy.
        /// </summary>
        public WorkbookProtection Clone()
        {
            WorkbookProtection copy = new WorkbookProtection();
            copy.lockRevisions = this.lockRevisions;
            copy.lockStructure = this.lockStructure;
            copy.lockWindows = this.lockWindows;
            copy.revisionsPassword = this.revisionsPassword;
            copy.password = this.password;
            copy.present = this.present;
            copy.revisionsAlgorithmName = this.revisionsAlgorithmName;
            copy.revisionsHashValue = this.revisionsHashValue;
            copy.revisionsSaltValue = this.revisionsSaltValue;
            copy.revisionsSpinCount = this.revisionsSpinCount;
            copy.workbookAlgorithmName = this.workbookAlgorithmName;
            copy.workbookHashValue = this.workbookHashValue;
            copy.workbookSaltValue = this.workbookSaltValue;
            copy.workbookSpinCount = this.workbookSpinCount;

            return copy;
        }

        public override string ToString()
        {

            string optionsText = "";

            // A false flag writes nothing rather than "0". Parse also treats a missing flag as
            // false, so the value survives a round trip.
            if (lockRevisions)
            {
                optionsText = optionsText + " lockRevision=\"1\"";
            }

            if (lockStructure)
            {
                optionsText = optionsText + " lockStructure=\"1\"";
            }

            if (lockWindows)
            {
                optionsText = optionsText + " lockWindows=\"1\"";
            }

            // Passwords go through Util.ProtectionPassword, which writes the stored hash as it is,
            // so a hash read from the file is not hashed again. A null field means no attribute is
            // written.
            if (revisionsPassword != null)
            {
                optionsText = optionsText + " revisionsPassword=\"" + Util.ProtectionPassword(revisionsPassword) + "\"";
            }

            if (password != null)
            {
                optionsText = optionsText + " workbookPassword=\"" + Util.ProtectionPassword(password) + "\"";
            }

            // The remaining strings go through EncodeEscapeCharacters before they are concatenated
            // between double quotes. Each is written under the same attribute name that Parse read
            // it from.
            if(revisionsAlgorithmName != null)
            {
                optionsText = optionsText + " revisionsAlgorithmName=\"" + Util.EncodeEscapeCharacters(revisionsAlgorithmName) + "\"";
            }

            if (revisionsHashValue != null)
            {
                optionsText = optionsText + " revisionsHashValue=\"" + Util.EncodeEscapeCharacters(revisionsHashValue) + "\"";
            }

            if (revisionsSaltValue != null)
            {
                optionsText = optionsText + " revisionsSaltValue=\"" + Util.EncodeEscapeCharacters(revisionsSaltValue) + "\"";
            }

            if (revisionsSpinCount != null)
            {
                optionsText = optionsText + " revisionsSpinCount=\"" + Util.EncodeEscapeCharacters(revisionsSpinCount) + "\"";
            }

            if (workbookAlgorithmName != null)
            {
                optionsText = optionsText + " workbookAlgorithmName=\"" + Util.EncodeEscapeCharacters(workbookAlgorithmName) + "\"";
            }

            if (workbookHashValue != null)
            {
                optionsText = optionsText + " workbookHashValue=\"" + Util.EncodeEscapeCharacters(workbookHashValue) + "\"";
            }

            if (workbookSaltValue != null)
            {
                optionsText = optionsText + " workbookSaltValue=\"" + Util.EncodeEscapeCharacters(workbookSaltValue) + "\"";
            }

            if (workbookSpinCount != null)
            {
                optionsText = optionsText + " workbookSpinCount=\"" + Util.EncodeEscapeCharacters(workbookSpinCount) + "\"";
            }
            
            // For example, with only LockStructure set to true, the result is <workbookProtection
            // lockStructure="1"/>.
            return "<workbookProtection" + optionsText + "/>";
        }

        /// <summary>
        /// Compares the exact text, so only output with no attributes matches; any added whitespace
        /// or a separate closing tag does not.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<workbookProtection/>")
            {
                return true;
            }

            return false;
        }

        public bool LockRevisions
        {
            get
            {
                return lockRevisions;
            }
            set
            {
                this.lockRevisions = value;
            }
        }

        public bool LockStructure
        {
            get
            {
                return lockStructure;
            }
            set
            {
                this.lockStructure = value;
            }
        }

        public bool LockWindows
        {
            get
            {
                return lockWindows;
            }
            set
            {
                this.lockWindows = value;
            }
        }
        /// <summary>
        /// Setting this to null removes revisionsPassword from the ToString output, while an empty
        /// string still writes the attribute.
        /// </summary>
        public string RevisionsPassword
        {
            get
            {
                return revisionsPassword;
            }
            set
            {
                this.revisionsPassword = value;
            }
        }
        /// <summary>
        /// This property backs the workbookPassword attribute, both when Parse reads it and when
        /// ToString writes it.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                this.password = value;
            }
        }       
    }  
}
