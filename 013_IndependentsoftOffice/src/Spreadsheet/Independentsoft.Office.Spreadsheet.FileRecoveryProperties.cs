/*
 * Holds the four recovery flags of a workbook element, read either from XML or through the
 * properties. The internal constructor passes a SpreadsheetReader to Parse. Parse copies the
 * attributes while the reader sits on the start element, then moves it to the end of the element
 * named by OoxmlElement.ElementFileRecoveryPr in the main namespace. Clone copies all four flags,
 * and ToString renders the flags that are true as element-like text. IsValidXml lets a caller test
 * an element name.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a file recovery properties.
    /// </summary>
    public class FileRecoveryProperties
    {
        /// <summary>
        /// All four flags default to false, so an absent attribute and an explicit false value end
        /// up looking the same once parsed.
        /// </summary>
        private bool autoRecovery;
        private bool crashSave;
        private bool dataExtractLoad;
        private bool repairLoad;

        public FileRecoveryProperties()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the start of the recovery element; when it
        /// returns, the reader has moved to that element's end.
        /// </summary>
        internal FileRecoveryProperties(SpreadsheetReader reader)
        {
            Parse(reader);
        }

        private void Parse(SpreadsheetReader reader)
        {
            // Attributes are read first because GetAttribute only sees the attributes of the
            // element the reader is currently on; a missing or empty value leaves the flag at
            // false.
            string attValue = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeAutoRecover);

            if (attValue != null && attValue.Length > 0)
            {
                autoRecovery = Parser.ParseBool(attValue);
            }

            string attValue2 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeCrashSave);

            if (attValue2 != null && attValue2.Length > 0)
            {
                crashSave = Parser.ParseBool(attValue2);
            }

            string attValue3 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeDataExtractLoad);

            if (attValue3 != null && attValue3.Length > 0)
            {
                dataExtractLoad = Parser.ParseBool(attValue3);
            }

            string attValue4 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeRepairLoad);

            if (attValue4 != null && attValue4.Length > 0)
            {
                repairLoad = Parser.ParseBool(attValue4);
            }

            // Reads forward until the reader stands on this element's end tag, or on the element
            // itself when it is self-closing, so any child content is skipped. For a self-closing
            // element the condition is already false on entry and no Read happens.
            while ((reader.XmlReader.LocalName != OoxmlElement.ElementFileRecoveryPr || reader.XmlReader.NamespaceURI != Namespace.Main) || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns an independent copy; the fields are plain booleans, so changing the copy leaves
        /// this instance untouched.
        /// </summary>
        public FileRecoveryProperties Clone()
        {
            FileRecoveryProperties fileRecoveryProperties = new FileRecoveryProperties();

            fileRecoveryProperties.autoRecovery = autoRecovery;
            fileRecoveryProperties.crashSave = crashSave;
            fileRecoveryProperties.dataExtractLoad = dataExtractLoad;
            fileRecoveryProperties.repairLoad = repairLoad;

            return fileRecoveryProperties;
        }

        public override string ToString()
        {
            // Only true flags produce an attribute, each written as "1", in a fixed order. With
            // only CrashSave set, the result is <FileRecoveryProperties CrashSave="1" />, and a
            // default instance gives <FileRecoveryProperties />.
            string value = "";

            if (autoRecovery)
            {
                value += " AutoRecover=" + "\"1\"";
            }
            if (crashSave)
            {
                value += " CrashSave=" + "\"1\"";
            }

            if (dataExtractLoad)
            {
                value += " DataExtractLoad=" + "\"1\"";
            }

            if (repairLoad)
            {
                value += " RepairLoad=" + "\"1\"";
            }

            return "<FileRecoveryProperties" + value + " />";
        }

        /// <summary>
        /// Gets or sets the value indicating whether user allows Excel to recover the workbook automatically or not.
        /// </summary>
        public bool AutoRecovery
        {
            get
            {
                return autoRecovery;
            }
            set
            {
                autoRecovery = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the workbook was saved during a crash or not.
        /// </summary>
        public bool CrashSave
        {
            get
            {
                return crashSave;
            }
            set
            {
                crashSave = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether Excel try to recover the data from a corrupted workbook or not.
        /// </summary>
        public bool DataExtractLoad
        {
            get
            {
                return dataExtractLoad;
            }
            set
            {
                dataExtractLoad = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether Excel try to repair the workbook automatically or not.
        /// </summary>
        public bool RepairLoad
        {
            get
            {
                return repairLoad;
            }
            set
            {
                repairLoad = value;
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive equality against the local name only; the namespace is not
        /// checked here.
        /// </summary>
        internal static bool IsValidXml(string s)
        {
            if (s == OoxmlElement.ElementFileRecoveryPr)
            {
                return true;
            }

            return false;
        }
    }
}
