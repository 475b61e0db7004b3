/*
 * Holds the five text attributes of a fileVersion element: application name, code name, last and
 * lowest edited versions, and build version. Parse reads them as plain strings without checking
 * their form and moves the reader to the element's end. ToString writes each non-null value back
 * into a self-closing tag, and IsEmpty recognises the tag produced when all five are null. Clone
 * copies the strings, which amounts to a full copy since strings are immutable.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class FileVersion
    {
        private string applicationName;
        private string codeName;
        private string lastEditedVersion;
        private string lowestEditedVersion;
        /// <summary>
        /// Taken from the rupBuild attribute and written back to it.
        /// </summary>
        private string buildVersion;

        public FileVersion()
        {

        }

        internal FileVersion(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fileVersion";

            applicationName = reader.XmlReader.GetAttribute("appName");
            codeName = reader.XmlReader.GetAttribute("codeName");
            lastEditedVersion = reader.XmlReader.GetAttribute("lastEdited");
            lowestEditedVersion = reader.XmlReader.GetAttribute("lowestEdited");
            buildVersion = reader.XmlReader.GetAttribute("rupBuild");

            // Stops on the fileVersion end tag, or on the start tag itself when it is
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

        public FileVersion Clone()
        {
            FileVersion copy = new FileVersion();
            copy.applicationName = applicationName;
            copy.codeName = codeName;
            copy.lastEditedVersion = lastEditedVersion;
            copy.lowestEditedVersion = lowestEditedVersion;
            copy.buildVersion = buildVersion;

            return copy;
        }

        /// <summary>
        /// Empty strings are non-null, so they still produce attributes. For example, a codeName of
        /// "" gives &lt;fileVersion codeName=""/&gt;, which IsEmpty doesn't treat as empty.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (applicationName != null)
            {
                attributes += " appName=\"" + Util.EncodeEscapeCharacters(applicationName) + "\"";
            }

            if (codeName != null)
            {
                attributes += " codeName=\"" + Util.EncodeEscapeCharacters(codeName) + "\"";
            }

            if (lastEditedVersion != null)
            {
                attributes += " lastEdited=\"" + Util.EncodeEscapeCharacters(lastEditedVersion) + "\"";
            }

            if (lowestEditedVersion != null)
            {
                attributes += " lowestEdited=\"" + Util.EncodeEscapeCharacters(lowestEditedVersion) + "\"";
            }

            if (buildVersion != null)
            {
                attributes += " rupBuild=\"" + Util.EncodeEscapeCharacters(buildVersion) + "\"";
            }

            return "<fileVersion" + attributes + "/>";
        }

        /// <summary>
        /// Matches only the string ToString returns when every field is null.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<fileVersion/>")
            {
                return true;
            }

            return false;
        }

        public string ApplicationName
        {
            get
            {
                return applicationName;
            }
            set
            {
                applicationName = value;
            }
        }

        public string CodeName
        {
            get
            {
                return codeName;
            }
            set
            {
                codeName = value;
            }
        }

        /// <summary>
        /// Version values are free text; nothing here compares or validates them.
        /// </summary>
        public string LastEditedVersion
        {
            get
            {
                return lastEditedVersion;
            }
            set
            {
                lastEditedVersion = value;
            }
        }

        public string LowestEditedVersion
        {
            get
            {
                return lowestEditedVersion;
            }
            set
            {
                lowestEditedVersion = value;
            }
        }

        public string BuildVersion
        {
            get
            {
                return buildVersion;
            }
            set
            {
                buildVersion = value;
            }
        }
    }
}
