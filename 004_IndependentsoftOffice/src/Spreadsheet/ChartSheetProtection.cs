using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents chart sheet protection
    /// </summary>
	public class ChartSheetProtection
    {
        private bool contentLocked;
        private bool objectsLocked;
        private string password;

        /// <summary>
        /// Creates a new sheet protection class
        /// </summary>
        public ChartSheetProtection()
        {

        }

        internal ChartSheetProtection(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The attribute names are "content" and "objects". The reader must start on the
        /// sheetProtection start tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string element = "sheetProtection";

            string tempContentLocked = reader.XmlReader.GetAttribute("content");
            string tempObjectsLocked = reader.XmlReader.GetAttribute("objects");
            string tempPassword = reader.XmlReader.GetAttribute("password");

            if (tempContentLocked != null && tempContentLocked.Length > 0)
            {
                contentLocked = SpreadsheetEnumUtil.ParseBoolean(tempContentLocked);
            }

            if (tempObjectsLocked != null && tempObjectsLocked.Length > 0)
            {
                objectsLocked = SpreadsheetEnumUtil.ParseBoolean(tempObjectsLocked);
            }

            // The password is stored as it was read from the file.
            if (tempPassword != null)
            {
                password = tempPassword;
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the chart sheet protection
        /// </summary>
        /// <returns>A copy of the current chart sheet protection</returns>
        public ChartSheetProtection Clone()
        {
            return new ChartSheetProtection
            {
                contentLocked = this.contentLocked,
                objectsLocked = this.objectsLocked,
                password = this.password
            };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            string xml = "";

            if (contentLocked)
            {
                xml += " content=\"1\"";
            }

            if (objectsLocked)
            {
                xml += " objects=\"1\"";
            }

            // On output the stored text is passed through Util.ProtectionPassword, which returns it
            // unchanged, so a value read from the file is written as read.
            if (password != null)
            {
                xml += " password=\"" + Util.ProtectionPassword(password) + "\"";
            }

            // Even with nothing set, an empty sheetProtection element is written whenever this
            // object exists.
            return "<sheetProtection" + xml + "/>";
        }

        public bool ContentLocked
        {
            get { return contentLocked; }
            set { contentLocked = value; }
        }

        public bool ObjectsLocked
        {
            get { return objectsLocked; }
            set { objectsLocked = value; }
        }


        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
