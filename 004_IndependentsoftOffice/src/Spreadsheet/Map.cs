/*
 * Represents one XML map definition: its ID, name, root element, schema ID, import/export flags
 * and an optional DataBinding child. The internal constructor parses it from a reader positioned
 * on a Map element. Clone copies it, including the binding, and ToString writes it back as a Map
 * element with the binding nested inside. Two fields use other attribute names:
 * PreserveSortAFLayout is read into preserveAutoFilterState, and ShowImportExportValidationErrors
 * into showValidationErrors.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class Map
    {
        private bool append;
        private bool autoFit;

        private DataBinding dataBinding;
        /// <summary>
        /// -1 means no ID. ToString writes ID only for values of 0 or more.
        /// </summary>
        private int id = -1;

        private string name;

        private bool preserveFormat;

        private bool preserveAutoFilterState;

        private string rootElementName;

        private string schemaID;

        private bool showValidationErrors;

        public Map()
        {
        }

        internal Map(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the Map start tag. All attributes are read first, because
        /// GetAttribute only sees the current node and the loop below moves the reader on.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string localName = "Map";

            name = reader.XmlReader.GetAttribute("Name");
            rootElementName = reader.XmlReader.GetAttribute("RootElement");
            schemaID = reader.XmlReader.GetAttribute("SchemaID");

            string appendString = reader.XmlReader.GetAttribute("Append");
            string autoFitString = reader.XmlReader.GetAttribute("AutoFit");
            string idValue = reader.XmlReader.GetAttribute("ID");
            string preserveFormatString = reader.XmlReader.GetAttribute("PreserveFormat");
            string preserveSortAFLayoutString = reader.XmlReader.GetAttribute("PreserveSortAFLayout");
            string showImportExportValidationErrorsString =
                reader.XmlReader.GetAttribute("ShowImportExportValidationErrors");

            // An absent or empty attribute leaves its field at the default: false, or -1 for the
            // ID.
            if (appendString != null && appendString.Length > 0)
            {
                append = SpreadsheetEnumUtil.ParseBoolean(appendString);
            }

            if (autoFitString != null && autoFitString.Length > 0)
            {
                autoFit = SpreadsheetEnumUtil.ParseBoolean(autoFitString);
            }

            if (idValue != null && idValue.Length > 0)
            {
                // int.Parse throws on non-numeric text, and that exception propagates out of the
                // constructor.
                id = int.Parse(idValue);
            }

            if (preserveFormatString != null && preserveFormatString.Length > 0)
            {
                preserveFormat = SpreadsheetEnumUtil.ParseBoolean(preserveFormatString);
            }

            if (preserveSortAFLayoutString != null && preserveSortAFLayoutString.Length > 0)
            {
                preserveAutoFilterState = SpreadsheetEnumUtil.ParseBoolean(preserveSortAFLayoutString);
            }

            if (showImportExportValidationErrorsString != null &&
                showImportExportValidationErrorsString.Length > 0)
            {
                showValidationErrors = SpreadsheetEnumUtil.ParseBoolean(showImportExportValidationErrorsString);
            }

            // Walks forward to the Map end tag in the main namespace, or stops at once when the
            // Map element is self-closing. A DataBinding start tag in that namespace is handed to
            // the DataBinding constructor. The reader is left on the Map end tag rather than past
            // it, so the caller must advance.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "DataBinding" &&
                    reader.XmlReader.NamespaceURI                                  == Util.S)
                {
                    dataBinding = new DataBinding(reader);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement ||
                     reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the value fields directly and calls DataBinding.Clone rather than sharing the
        /// binding reference.
        /// </summary>
        public Map Clone()
        {
            Map copy = new Map();

            copy.append              = append;
            copy.autoFit             = autoFit;
            copy.id                  = id;
            copy.name                = name;
            copy.preserveFormat      = preserveFormat;
            copy.preserveAutoFilterState = preserveAutoFilterState;
            copy.rootElementName     = rootElementName;
            copy.schemaID            = schemaID;
            copy.showValidationErrors = showValidationErrors;

            if (dataBinding != null)
            {
                copy.dataBinding = dataBinding.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes ID, Name, RootElement, SchemaID, ShowImportExportValidationErrors, AutoFit,
        /// Append, PreserveSortAFLayout and PreserveFormat, in that order. Strings are escaped and
        /// skipped when null. ShowImportExportValidationErrors and Append are always written as
        /// true or false; AutoFit, PreserveSortAFLayout and PreserveFormat appear only when true. A
        /// default Map gives &lt;Map ShowImportExportValidationErrors="false"
        /// Append="false"&gt;&lt;/Map&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributesValue = "";

            if (id > -1)
            {
                attributesValue = attributesValue + " ID=\"" + id + "\"";
            }

            if (name != null)
            {
                attributesValue = attributesValue + " Name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (rootElementName != null)
            {
                attributesValue = attributesValue + " RootElement=\"" + Util.EncodeEscapeCharacters(rootElementName) +
                                  "\"";
            }

            if (schemaID != null)
            {
                attributesValue = attributesValue + " SchemaID=\"" + Util.EncodeEscapeCharacters(schemaID) + "\"";
            }

            if (showValidationErrors)
            {
                attributesValue += " ShowImportExportValidationErrors=\"true\"";
            }
            else
            {
                attributesValue += " ShowImportExportValidationErrors=\"false\"";
            }

            if (autoFit)
            {
                attributesValue += " AutoFit=\"true\"";
            }

            if (append)
            {
                attributesValue += " Append=\"true\"";
            }
            else
            {
                attributesValue += " Append=\"false\"";
            }

            if (preserveAutoFilterState)
            {
                attributesValue += " PreserveSortAFLayout=\"true\"";
            }

            if (preserveFormat)
            {
                attributesValue += " PreserveFormat=\"true\"";
            }

            string stringValue = "<Map" + attributesValue + ">";

            if (dataBinding != null)
            {
                // The concatenation calls DataBinding.ToString, so the binding's own markup is
                // nested before the closing tag.
                stringValue += dataBinding;
            }

            stringValue += "</Map>";

            return stringValue;
        }

        public DataBinding DataBinding
        {
            get => dataBinding;
            set => dataBinding = value;
        }

        public bool Append
        {
            get => append;
            set => append = value;
        }

        public bool AutoFit
        {
            get => autoFit;
            set => autoFit = value;
        }

        public int ID
        {
            get => id;
            set => id = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public bool PreserveFormat
        {
            get => preserveFormat;
            set => preserveFormat = value;
        }

        public bool PreserveAutoFilterState
        {
            get => preserveAutoFilterState;
            set => preserveAutoFilterState = value;
        }

        public string RootElementName
        {
            get => rootElementName;
            set => rootElementName = value;
        }

        public string SchemaID
        {
            get => schemaID;
            set => schemaID = value;
        }

        public bool ShowValidationErrors
        {
            get => showValidationErrors;
            set => showValidationErrors = value;
        }
    }
}
