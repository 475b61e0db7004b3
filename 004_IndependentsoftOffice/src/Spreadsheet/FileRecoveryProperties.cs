/*
 * Holds the workbook's file recovery flags, read from a fileRecoveryPr element and written back as
 * one. Parse maps each non-empty attribute through ParseBoolean and skips to the end of the
 * element. ToString writes a self-closing tag, and IsEmpty recognises the tag produced when
 * nothing is set. autoRecover is nullable, so an absent attribute reads as true but is still left
 * out on output; the other three flags are written only when true.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class FileRecoveryProperties
    {
        /// <summary>
        /// Null means the attribute was absent; the AutoRecovery getter treats that as true.
        /// </summary>
        private bool? autoRecovery;
        private bool crashSave;
        private bool dataExtractLoad;
        private bool repairLoad;

        public FileRecoveryProperties()
        {

        }

        internal FileRecoveryProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fileRecoveryPr";

            string autoRecoverString = reader.XmlReader.GetAttribute("autoRecover");
            string crashSaveString = reader.XmlReader.GetAttribute("crashSave");
            string dataExtractLoadString = reader.XmlReader.GetAttribute("dataExtractLoad");
            string repairLoadString = reader.XmlReader.GetAttribute("repairLoad");

            if (autoRecoverString != null && autoRecoverString.Length > 0)
            {
                autoRecovery = SpreadsheetEnumUtil.ParseBoolean(autoRecoverString);
            }

            if (crashSaveString != null && crashSaveString.Length > 0)
            {
                crashSave = SpreadsheetEnumUtil.ParseBoolean(crashSaveString);
            }

            if (dataExtractLoadString != null && dataExtractLoadString.Length > 0)
            {
                dataExtractLoad = SpreadsheetEnumUtil.ParseBoolean(dataExtractLoadString);
            }

            if (repairLoadString != null && repairLoadString.Length > 0)
            {
                repairLoad = SpreadsheetEnumUtil.ParseBoolean(repairLoadString);
            }

            // Reads forward until the fileRecoveryPr end tag or, for a self-closing element, stops
            // on the start tag itself.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public FileRecoveryProperties Clone()
        {
            FileRecoveryProperties copy = new FileRecoveryProperties();

            copy.autoRecovery = autoRecovery;
            copy.crashSave = crashSave;
            copy.dataExtractLoad = dataExtractLoad;
            copy.repairLoad = repairLoad;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // Written whenever set, so an explicit false comes out as autoRecover="0"; the other
            // flags appear only when true.
            if (autoRecovery != null)
            {
                attributes += " autoRecover=\"" + (autoRecovery.Value ? "1" : "0") + "\"";
            }

            if (crashSave == true)
            {
                attributes += " crashSave=\"1\"";
            }

            if (dataExtractLoad == true)
            {
                attributes += " dataExtractLoad=\"1\"";
            }

            if (repairLoad == true)
            {
                attributes += " repairLoad=\"1\"";
            }

            return "<fileRecoveryPr" + attributes + "/>";
        }

        /// <summary>
        /// Matches ToString's output for an instance with nothing set: autoRecovery null and the
        /// rest false. Any attribute, even autoRecover="0", makes the string differ.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<fileRecoveryPr/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unset reads as true. Assigning any value, even true, makes ToString write the attribute.
        /// </summary>
        public bool AutoRecovery
        {
            get
            {
                return autoRecovery == null ? true : autoRecovery.Value;
            }
            set
            {
                autoRecovery = value;
            }
        }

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
    }
}
