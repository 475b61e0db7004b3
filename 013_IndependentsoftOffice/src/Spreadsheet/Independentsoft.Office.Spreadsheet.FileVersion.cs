/*
 * Holds the version stamp of a workbook as five strings: application name, code name, last and
 * lowest edited versions, and a build version. All of them are kept as text without parsing. Parse
 * copies them from the attributes of the reader's current element and then moves the reader to
 * that element's end. Clone copies the strings, ToString lists the non-null ones, and IsValidXml
 * matches the element name.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a file version.
    /// </summary>
    public class FileVersion
    {
        /// <summary>
        /// Every field is null until it is parsed or set, and null means the matching attribute is
        /// left out of ToString.
        /// </summary>
        private string applicationName;
        private string codeName;
        private string lastEditedVersion;
        private string lowestEditedVersion;
        private string buildVersion;

        public FileVersion()
        {
        }

        /// <summary>
        /// Expects the reader to be on the start of the version element, because Parse reads its
        /// attributes before moving on.
        /// </summary>
        internal FileVersion(SpreadsheetReader reader)
        {
            Parse(reader);
        }

        private void Parse(SpreadsheetReader reader)
        {
            // The null checks on the first two attributes give the same result as direct
            // assignment, since GetAttribute returns null for a missing attribute and a new
            // instance already holds null.
            string attValue = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeAppName);

            if (attValue != null)
            {
                applicationName = attValue;
            }

            string attValue2 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeCodeName);

            if (attValue2 != null)
            {
                codeName = attValue2;
            }

            // Version attributes are stored verbatim, so a value such as "7", or an empty string,
            // keeps its exact text and no numeric check is made.
            lastEditedVersion = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeLastEdited);
            lowestEditedVersion = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeLowestEdited);
            buildVersion = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeRupBuild);

            // Reads until this element's end tag, or stops at once on a self-closing element, so
            // nested content is skipped and the reader is left where the caller continues.
            while ((reader.XmlReader.LocalName != OoxmlElement.ElementFileVersion || reader.XmlReader.NamespaceURI != Namespace.Main) || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        public FileVersion Clone()
        {
            // Strings are immutable in .NET, so the copy can share the references and still cannot
            // be changed through this instance.
            FileVersion fileVersion = new FileVersion();

            if (applicationName != null)
            {
                fileVersion.applicationName = applicationName;
            }

            if (codeName != null)
            {
                fileVersion.codeName = codeName;
            }

            if (lastEditedVersion != null)
            {
                fileVersion.lastEditedVersion = lastEditedVersion;
            }

            if (lowestEditedVersion != null)
            {
                fileVersion.lowestEditedVersion = lowestEditedVersion;
            }

            if (buildVersion != null)
            {
                fileVersion.buildVersion = buildVersion;
            }

            return fileVersion;
        }

        public override string ToString()
        {
            // Attributes follow a fixed order whatever order the values were set in. With only
            // ApplicationName and BuildVersion present, AppName comes before RupBuild, and an
            // empty instance gives <FileVersion />.
            string value = "";

            if (applicationName != null)
            {
                value += " AppName=" + "\"" + Utils.EncodeXml(applicationName) + "\"";
            }

            if (codeName != null)
            {
                value += " CodeName=" + "\"" + Utils.EncodeXml(codeName) + "\"";
            }

            if (lastEditedVersion != null)
            {
                value += " LastEdited=" + "\"" + Utils.EncodeXml(lastEditedVersion) + "\"";
            }

            if (lowestEditedVersion != null)
            {
                value += " LowestEdited=" + "\"" + Utils.EncodeXml(lowestEditedVersion) + "\"";
            }

            if (buildVersion != null)
            {
                value += " RupBuild=" + "\"" + Utils.EncodeXml(buildVersion) + "\"";
            }

            return "<FileVersion" + value + " />";
        }

        /// <summary>
        /// Gets or sets the name of the last spreadsheet application.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the name of the last application where VBA or XLM macros were edited.
        /// </summary>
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
        /// Gets or sets application-specific versioning information.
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

        /// <summary>
        /// Gets or sets the lowest version of the spreadsheet 
        /// </summary>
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

        /// <summary>
        /// Gets or sets the build version of the application.
        /// </summary>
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

        /// <summary>
        /// Uses ordinal, case-sensitive equality against the local name only; the namespace is not
        /// checked here.
        /// </summary>
        internal static bool IsValidXml(string s)
        {
            if (s == OoxmlElement.ElementFileVersion)
            {
                return true;
            }

            return false;
        }
    }
}
