/*
 * Holds the file-sharing settings of a workbook: a read-only-recommended flag, a reservation
 * password string and a user name. Parse fills them from the attributes of the reader's current
 * element and then moves the reader to that element's end. Clone and ToString work from the same
 * three fields, and IsValidXml matches the element name.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a file sharing properties.
    /// </summary>
    public class FileSharing
    {
        /// <summary>
        /// Password and user name stay null when their attribute is absent; null, not an empty
        /// string, is what marks them as unset in Clone and ToString.
        /// </summary>
        private bool readOnlyRecommended;
        private string password;
        private string userName;

        public FileSharing()
        {
        }

        internal FileSharing(SpreadsheetReader reader)
        {
            Parse(reader);
        }

        private void Parse(SpreadsheetReader reader)
        {
            string attValue = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeReadOnlyRecommended);

            if (attValue != null && attValue.Length > 0)
            {
                readOnlyRecommended = Parser.ParseBool(attValue);
            }

            string attValue2 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeReservationPassword);

            // Only a missing attribute is skipped here, so an empty attribute value is stored as
            // an empty string and ToString later renders it as an empty ReservationPassword
            // attribute.
            if (attValue2 != null)
            {
                password = attValue2;
            }

            string attValue3 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeUserName);

            if (attValue3 != null)
            {
                userName = attValue3;
            }

            // Stops on this element's end tag, or immediately when the element is self-closing, so
            // child content is skipped and the caller continues after the element.
            while ((reader.XmlReader.LocalName != OoxmlElement.ElementFileSharing || reader.XmlReader.NamespaceURI != Namespace.Main) || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        public FileSharing Clone()
        {
            // Strings are immutable in .NET, so sharing the references gives a copy that cannot be
            // changed through this instance.
            FileSharing fileSharing = new FileSharing();

            fileSharing.readOnlyRecommended = readOnlyRecommended;

            if (password != null)
            {
                fileSharing.password = password;
            }

            if (userName != null)
            {
                fileSharing.userName = userName;
            }

            return fileSharing;
        }

        public override string ToString()
        {
            // Attributes appear in a fixed order: ReadOnlyRecommended only when true, then each
            // non-null string. With only a user name set, the text holds a single UserName
            // attribute.
            string value = "";

            if (readOnlyRecommended)
            {
                value += " ReadOnlyRecommended=" + "\"1\"";
            }
            if (password != null)
            {
                value += " ReservationPassword=" + "\"" + Utils.EncodeXml(password) + "\"";
            }

            if (userName != null)
            {
                value += " UserName=" + "\"" + Utils.EncodeXml(userName) + "\"";
            }

            return "<FileSharing" + value + " />";
        }

        /// <summary>
        /// Gets or sets a value indicating whether the workbook is recommended to update in read-only mode.
        /// </summary>
        public bool ReadOnlyRecommended
        {
            get
            {
                return readOnlyRecommended;
            }
            set
            {
                readOnlyRecommended = value;
            }
        }

        /// <summary>
        /// Gets or sets a password for creating a read-only recommended copy of the workbook.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        /// <summary>
        /// Gets or sets the user name of the person who has stored the workbook.
        /// </summary>
        public string Username
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive equality against the local name only; the namespace is not
        /// part of the test.
        /// </summary>
        internal static bool IsValidXml(string s)
        {
            if (s == OoxmlElement.ElementFileSharing)
            {
                return true;
            }

            return false;
        }
    }
}
