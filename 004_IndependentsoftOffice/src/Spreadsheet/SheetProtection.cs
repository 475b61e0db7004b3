/*
 * Reads and writes the attributes of a worksheet's sheetProtection XML element. The internal
 * constructor fills the fields from an InternalXmlReader, Clone copies them, and ToString turns
 * them back into a self-closing element. Boolean fields start at the element's default values, and
 * only values that differ from those defaults are written. The four hash-related strings have no
 * public properties, so they reach the output only by being parsed and then carried through Clone
 * or ToString.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class SheetProtection
	{
        private bool objectsLocked;
        /// <summary>
        /// Holds either the raw password attribute text stored by Parse or the value returned by
        /// Util.HashPassword from the Password setter; ToString passes it through
        /// Util.ProtectionPassword either way.
        /// </summary>
        private string password;
        /// <summary>
        /// These four strings are stored as read and written back as stored; spinCount is never
        /// converted to a number, so any text in the attribute survives a round trip.
        /// </summary>
        private string algorithmName;
        private string hashValue;
        private string saltValue;
        private string spinCount;
        private bool scenariosLocked;
        private bool selectLockedCellsLocked;
        private bool selectUnlockedCellsLocked;
        private bool sheetLocked;
        /// <summary>
        /// The eleven fields set to true here and the five left false act as the attribute defaults
        /// in both directions: Parse keeps them when an attribute is missing, and ToString omits
        /// any field still at its default, so changing an initializer changes both reading and
        /// writing.
        /// </summary>
        private bool autoFilterLocked = true;
        private bool deleteColumnsLocked = true;
        private bool deleteRowsLocked = true;
        private bool formatCellsLocked = true;
        private bool formatColumnsLocked = true;
        private bool formatRowsLocked = true;
        private bool insertColumnsLocked = true;
        private bool insertHyperlinksLocked = true;
        private bool insertRowsLocked = true;
        private bool pivotTablesLocked = true;
        private bool sortLocked = true;

        public SheetProtection()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the sheetProtection start element, because Parse
        /// reads attributes from the current node.
        /// </summary>
        internal SheetProtection(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Local name that ends the scan; the check below also requires the namespace in
            // Util.S.
            string endTag = "sheetProtection";

            // Every attribute is fetched before the loop below calls Read, because GetAttribute
            // only sees the node the reader is currently on.
            string autoFilterAttribute = reader.XmlReader.GetAttribute("autoFilter");
            string deleteColumnsAttribute = reader.XmlReader.GetAttribute("deleteColumns");
            string deleteRowsAttribute = reader.XmlReader.GetAttribute("deleteRows");
            string formatCellsAttribute = reader.XmlReader.GetAttribute("formatCells");
            string formatColumnsAttribute = reader.XmlReader.GetAttribute("formatColumns");
            string formatRowsAttribute = reader.XmlReader.GetAttribute("formatRows");
            string insertColumnsAttribute = reader.XmlReader.GetAttribute("insertColumns");
            string insertHyperlinksAttribute = reader.XmlReader.GetAttribute("insertHyperlinks");
            string insertRowsAttribute = reader.XmlReader.GetAttribute("insertRows");
            string objectsAttribute = reader.XmlReader.GetAttribute("objects");
            string passwordAttribute = reader.XmlReader.GetAttribute("password");
            // The hash fields are assigned directly, so a missing attribute leaves them null and
            // ToString then skips them.
            algorithmName = reader.XmlReader.GetAttribute("algorithmName");
            hashValue = reader.XmlReader.GetAttribute("hashValue");
            saltValue = reader.XmlReader.GetAttribute("saltValue");
            spinCount = reader.XmlReader.GetAttribute("spinCount");
            string pivotTablesAttribute = reader.XmlReader.GetAttribute("pivotTables");
            string scenariosAttribute = reader.XmlReader.GetAttribute("scenarios");
            string selectLockedCellsAttribute = reader.XmlReader.GetAttribute("selectLockedCells");
            // The attribute name here is plural ("selectUnlockedCells"), matching the name
            // ToString writes. The singular form is still accepted when the plural is absent.
            string selectUnlockedCellAttribute = reader.XmlReader.GetAttribute("selectUnlockedCells") ?? reader.XmlReader.GetAttribute("selectUnlockedCell");
            string sheetAttribute = reader.XmlReader.GetAttribute("sheet");
            string sortAttribute = reader.XmlReader.GetAttribute("sort");

            // A missing or empty attribute leaves the initializer value; for example autoFilter=""
            // keeps autoFilterLocked true. Only non-empty text reaches
            // SpreadsheetEnumUtil.ParseBoolean.
            if (autoFilterAttribute != null && autoFilterAttribute.Length > 0)
            {
                autoFilterLocked = SpreadsheetEnumUtil.ParseBoolean(autoFilterAttribute);
            }

            if(deleteColumnsAttribute != null && deleteColumnsAttribute.Length > 0)
            {
                deleteColumnsLocked = SpreadsheetEnumUtil.ParseBoolean(deleteColumnsAttribute);
            }

            if (deleteRowsAttribute != null && deleteRowsAttribute.Length > 0)
            {
                deleteRowsLocked = SpreadsheetEnumUtil.ParseBoolean(deleteRowsAttribute);
            }

            if (formatCellsAttribute != null && formatCellsAttribute.Length > 0)
            {
                formatCellsLocked = SpreadsheetEnumUtil.ParseBoolean(formatCellsAttribute);
            }

            if (formatColumnsAttribute != null && formatColumnsAttribute.Length > 0)
            {
               formatColumnsLocked = SpreadsheetEnumUtil.ParseBoolean(formatColumnsAttribute);
            }

            if (formatRowsAttribute != null && formatRowsAttribute.Length > 0)
            {
                formatRowsLocked = SpreadsheetEnumUtil.ParseBoolean(formatRowsAttribute);
            }

            if (insertColumnsAttribute != null && insertColumnsAttribute.Length > 0)
            {
                insertColumnsLocked = SpreadsheetEnumUtil.ParseBoolean(insertColumnsAttribute);
            }

            if (insertHyperlinksAttribute != null && insertHyperlinksAttribute.Length > 0)
            {
                insertHyperlinksLocked = SpreadsheetEnumUtil.ParseBoolean(insertHyperlinksAttribute);
            }

            if (insertRowsAttribute != null && insertRowsAttribute.Length > 0)
            {
                insertRowsLocked = SpreadsheetEnumUtil.ParseBoolean(insertRowsAttribute);
            }

            if (objectsAttribute != null && objectsAttribute.Length > 0)
            {
                objectsLocked = SpreadsheetEnumUtil.ParseBoolean(objectsAttribute);
            }

            // Unlike the boolean attributes, this checks only for null, so password="" is stored
            // as an empty string and ToString will still write a password attribute for it.
            if (passwordAttribute != null)
            {
                password = passwordAttribute;
            }

            if (pivotTablesAttribute != null && pivotTablesAttribute.Length > 0)
            {
                pivotTablesLocked = SpreadsheetEnumUtil.ParseBoolean(pivotTablesAttribute);
            }

            if (scenariosAttribute != null && scenariosAttribute.Length > 0)
            {
                scenariosLocked = SpreadsheetEnumUtil.ParseBoolean(scenariosAttribute);
            }

            if (selectLockedCellsAttribute != null && selectLockedCellsAttribute.Length > 0)
            {
                selectLockedCellsLocked = SpreadsheetEnumUtil.ParseBoolean(selectLockedCellsAttribute);
            }

            if (selectUnlockedCellAttribute != null && selectUnlockedCellAttribute.Length > 0)
            {
                selectUnlockedCellsLocked = SpreadsheetEnumUtil.ParseBoolean(selectUnlockedCellAttribute);
            }

            if (sheetAttribute != null && sheetAttribute.Length > 0)
            {
                sheetLocked = SpreadsheetEnumUtil.ParseBoolean(sheetAttribute);
            }

            if (sortAttribute != null && sortAttribute.Length > 0)
            {
                sortLocked = SpreadsheetEnumUtil.ParseBoolean(sortAttribute);
            }

            // Skips any content until the element closes, so the reader is left on the
            // sheetProtection end tag, or on the element itself when it is empty.
            while (true)
            {
                // For an empty element such as <sheetProtection sheet="1"/>, IsEmptyElement is
                // already true on the first pass, so the loop exits without calling Read. Nested
                // nodes with other names never match and are passed over.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // There is no exit on end of input, so the loop relies on the matching end tag
                // being present.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies all twenty-one fields one by one. The strings are shared rather than duplicated,
        /// so the copy can be changed through its properties without affecting the source.
        /// </summary>
        public SheetProtection Clone()
        {
            // Uses the public constructor, so every field begins at its default before the
            // assignments overwrite it.
            SheetProtection copy = new SheetProtection();
            copy.autoFilterLocked = autoFilterLocked;
            copy.deleteColumnsLocked = deleteColumnsLocked;
            copy.deleteRowsLocked = deleteRowsLocked;
            copy.formatCellsLocked = formatCellsLocked;
            copy.formatColumnsLocked = formatColumnsLocked;
            copy.formatRowsLocked = formatRowsLocked;
            copy.insertColumnsLocked = insertColumnsLocked;
            copy.insertHyperlinksLocked = insertHyperlinksLocked;
            copy.insertRowsLocked = insertRowsLocked;
            copy.objectsLocked = objectsLocked;
            copy.password = password;
            copy.algorithmName = algorithmName;
            copy.hashValue = hashValue;
            copy.saltValue = saltValue;
            copy.spinCount = spinCount;
            copy.pivotTablesLocked = pivotTablesLocked;
            copy.scenariosLocked = scenariosLocked;
            copy.selectLockedCellsLocked = selectLockedCellsLocked;
            copy.selectUnlockedCellsLocked = selectUnlockedCellsLocked;
            copy.sheetLocked = sheetLocked;
            copy.sortLocked = sortLocked;

            return copy;
        }

        /// <summary>
        /// Builds the element by appending attributes in a fixed order. With every field at its
        /// default the result is "&lt;sheetProtection/&gt;". Setting SheetLocked true and
        /// SortLocked false gives "&lt;sheetProtection sheet=\"1\" sort=\"0\"/&gt;".
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The eleven fields that default to true are written only as "0", when they have been
            // cleared.
            if (!autoFilterLocked)
            {
                attributes += " autoFilter=\"0\"";
            }

            if (!deleteColumnsLocked)
            {
                attributes += " deleteColumns=\"0\"";
            }

            if (!deleteRowsLocked)
            {
                attributes += " deleteRows=\"0\"";
            }

            if (!formatCellsLocked)
            {
                attributes += " formatCells=\"0\"";
            }

            if (!formatColumnsLocked)
            {
                attributes += " formatColumns=\"0\"";
            }

            if (!formatRowsLocked)
            {
                attributes += " formatRows=\"0\"";
            }

            if (!insertColumnsLocked)
            {
                attributes += " insertColumns=\"0\"";
            }

            if (!insertHyperlinksLocked)
            {
                attributes += " insertHyperlinks=\"0\"";
            }

            if (!insertRowsLocked)
            {
                attributes += " insertRows=\"0\"";
            }

            // objects, scenarios, selectLockedCells, selectUnlockedCells and sheet default to
            // false, so each is written only as "1".
            if (objectsLocked)
            {
                attributes += " objects=\"1\"";
            }

            // The attribute appears whenever the field is non-null, whether it came from Parse or
            // from the setter.
            if (password != null)
            {
                attributes += " password=\"" + Util.ProtectionPassword(password) + "\"";
            }

            if (!pivotTablesLocked)
            {
                attributes += " pivotTables=\"0\"";
            }

            if (scenariosLocked)
            {
                attributes += " scenarios=\"1\"";
            }

            if (selectLockedCellsLocked)
            {
                attributes += " selectLockedCells=\"1\"";
            }

            if (selectUnlockedCellsLocked)
            {
                attributes += " selectUnlockedCells=\"1\"";
            }

            if (sheetLocked)
            {
                attributes += " sheet=\"1\"";
            }

            if (!sortLocked)
            {
                attributes += " sort=\"0\"";
            }

            // These four values are escaped with Util.EncodeEscapeCharacters before being placed
            // inside double quotes. The password goes only through Util.ProtectionPassword.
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

            // Always self-closing: the element carries attributes only, and Parse skips any child
            // content instead of keeping it.
            return "<sheetProtection" + attributes + "/>";
        }

        public bool AutoFilterLocked { get => autoFilterLocked; set => autoFilterLocked = value; }
        public bool DeleteColumnsLocked { get => deleteColumnsLocked; set => deleteColumnsLocked = value; }
        public bool DeleteRowsLocked { get => deleteRowsLocked; set => deleteRowsLocked = value; }
        public bool FormatCellsLocked { get => formatCellsLocked; set => formatCellsLocked = value; }
        public bool FormatColumnsLocked { get => formatColumnsLocked; set => formatColumnsLocked = value; }
        public bool FormatRowsLocked { get => formatRowsLocked; set => formatRowsLocked = value; }
        public bool InsertColumnsLocked { get => insertColumnsLocked; set => insertColumnsLocked = value; }
        public bool InsertHyperlinksLocked { get => insertHyperlinksLocked; set => insertHyperlinksLocked = value; }
        public bool InsertRowsLocked { get => insertRowsLocked; set => insertRowsLocked = value; }
        public bool ObjectsLocked { get => objectsLocked; set => objectsLocked = value; }
        /// <summary>
        /// The getter returns the stored value, so after assignment it yields what
        /// Util.HashPassword produced, not the text that was assigned.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                // Assigning null is ignored and the previous value stays, so a password cannot be
                // cleared through this property.
                if (value != null)
                {
                    password = Util.HashPassword(value);
                }
            }
        }

        public bool PivotTablesLocked { get => pivotTablesLocked; set => pivotTablesLocked = value; }
        public bool ScenariosLocked { get => scenariosLocked; set => scenariosLocked = value; }
        public bool SelectLockedCellsLocked { get => selectLockedCellsLocked; set => selectLockedCellsLocked = value; }
        public bool SelectUnlockedCellsLocked { get => selectUnlockedCellsLocked; set => selectUnlockedCellsLocked = value; }
        public bool SheetLocked { get => sheetLocked; set => sheetLocked = value; }
        public bool SortLocked { get => sortLocked; set => sortLocked = value; }
    }
}
