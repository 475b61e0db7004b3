/*
 * Holds a fileSharing element's settings: the read-only recommendation, reservation password, user
 * name, and the algorithm name, hash, salt and spin count. Parse copies the attributes as strings,
 * turning only readOnlyRecommended into a bool, then skips to the element's end. ToString writes
 * each present value back into a self-closing tag, and IsEmpty spots the tag produced when nothing
 * is set. The four hash-related values have no public properties, so they only carry through from
 * parsing to Clone and ToString.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class FileSharing
    {
        private bool readOnlyRecommended;
        private string password;
        private string username;
        private string algorithmName;
        private string hashValue;
        private string saltValue;
        /// <summary>
        /// Kept as text and never parsed as a number, so it is written back exactly as read.
        /// </summary>
        private string spinCount;

        public FileSharing()
        {

        }

        internal FileSharing(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fileSharing";

            password = reader.XmlReader.GetAttribute("reservationPassword");
            username = reader.XmlReader.GetAttribute("userName");

            algorithmName = reader.XmlReader.GetAttribute("algorithmName");
            hashValue = reader.XmlReader.GetAttribute("hashValue");
            saltValue = reader.XmlReader.GetAttribute("saltValue");
            spinCount = reader.XmlReader.GetAttribute("spinCount");

            // Only this attribute becomes a bool; absent or empty text leaves it false.
            string readOnlyRecommendedString = reader.XmlReader.GetAttribute("readOnlyRecommended");

            if (readOnlyRecommendedString != null && readOnlyRecommendedString.Length > 0)
            {
                readOnlyRecommended = SpreadsheetEnumUtil.ParseBoolean(readOnlyRecommendedString);
            }

            // Stops on the fileSharing end tag, or on the start tag itself when the element is
            // self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public FileSharing Clone()
        {
            FileSharing copy = new FileSharing();

            copy.readOnlyRecommended = readOnlyRecommended;
            copy.password = password;
            copy.username = username;

            copy.algorithmName = algorithmName;
            copy.hashValue = hashValue;
            copy.saltValue = saltValue;
            copy.spinCount = spinCount;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // False and absent both leave the attribute out.
            if (readOnlyRecommended == true)
            {
                attributes += " readOnlyRecommended=\"1\"";
            }

            // Strings are written when non-null, so an empty string still produces the attribute
            // with an empty value; each is escaped with Util.EncodeEscapeCharacters.
            if (password != null)
            {
                attributes += " reservationPassword=\"" + Util.EncodeEscapeCharacters(password) + "\"";
            }

            if (username != null)
            {
                attributes += " userName=\"" + Util.EncodeEscapeCharacters(username) + "\"";
            }

            if (algorithmName != null)
            {
                attributes += " algorithmName=\"" + Util.EncodeEscapeCharacters(algorithmName) + "\"";
            }

            if (hashValue != null)
            {
                attributes += " hashValue=\"" + Util.EncodeEscapeCharacters(hashValue) + "\"";
            }

            if (saltValue != null)
            {
                attributes += " saltValue=\"" + Util.EncodeEscapeCharacters(saltValue) + "\"";
            }

            if (spinCount != null)
            {
                attributes += " spinCount=\"" + Util.EncodeEscapeCharacters(spinCount) + "\"";
            }

            return "<fileSharing" + attributes + "/>";
        }

        /// <summary>
        /// True only for the exact output of an instance with nothing set.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<fileSharing/>")
            {
                return true;
            }

            return false;
        }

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
        /// Stored as read from reservationPassword and written back to that attribute unchanged.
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

        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }
    }
}
