using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{

    /// <summary>
    /// This element specifies text import information for a text connection.
    /// </summary>
    public class TextImportSettings
    {
        /// <summary>
        /// The list is created on construction and never replaced, so TextFields is never null.
        /// Callers edit this same list through the getter.
        /// </summary>
        private IList<TextField> textFields = new List<TextField>();
        /// <summary>
        /// codePage and firstRow use -1 for "absent"; ToString prints them only when they are 0 or
        /// greater.
        /// </summary>
        private int codePage = -1;
        private bool isCommaDelimiter;
        private bool consecutive;
        private string decimalSeparator;
        private bool isFileDelimited;
        private string delimiter;
        private FileType fileType = FileType.None;
        private int firstRow = -1;
        private bool promptForFileName;
        private Qualifier qualifier = Qualifier.None;
        private bool isSemicolonDelimiter;
        private string sourceFileName;
        private bool isSpaceDelimiter;
        private bool isTabDelimiter;
        private string thousandsSeparator;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextImportSettings()
        {

        }

        internal TextImportSettings(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes of the textPr element first, then walks its children, collecting
        /// textField entries found inside textFields.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string codePageStr = reader.GetAttribute("codePage");
            string commaStr = reader.GetAttribute("comma");
            string consecutiveStr = reader.GetAttribute("consecutive");
            decimalSeparator = reader.GetAttribute("decimal");
            string fileTypeStr = reader.GetAttribute("fileType");
            string firstRowStr = reader.GetAttribute("firstRow");
            string promptStr = reader.GetAttribute("prompt");
            string qualifierStr = reader.GetAttribute("qualifier");
            string semicolonStr = reader.GetAttribute("semicolon");
            sourceFileName = reader.GetAttribute("sourceFile");
            string spaceStr = reader.GetAttribute("space");
            string tabStr = reader.GetAttribute("tab");
            thousandsSeparator = reader.GetAttribute("thousands");
            string delimitedStr = reader.GetAttribute("delimited");
            // The string attributes are stored raw, so an empty attribute stays as "" and is not
            // treated as absent.
            delimiter = reader.GetAttribute("delimiter");

            if (codePageStr != null && codePageStr.Length > 0)
            {
                codePage = int.Parse(codePageStr);
            }

            if (commaStr != null && commaStr.Length > 0)
            {
                isCommaDelimiter = Utility.ParseBoolean(commaStr);
            }

            if (consecutiveStr != null && consecutiveStr.Length > 0)
            {
                consecutive = Utility.ParseBoolean(consecutiveStr);
            }

            if (fileTypeStr != null && fileTypeStr.Length > 0)
            {
                fileType = Utility.ParseFileType(fileTypeStr);
            }

            if (firstRowStr != null && firstRowStr.Length > 0)
            {
                firstRow = int.Parse(firstRowStr);
            }

            if (promptStr != null && promptStr.Length > 0)
            {
                promptForFileName = Utility.ParseBoolean(promptStr);
            }

            if (qualifierStr != null && qualifierStr.Length > 0)
            {
                qualifier = Utility.ParseQualifier(qualifierStr);
            }

            if (semicolonStr != null && semicolonStr.Length > 0)
            {
                isSemicolonDelimiter = Utility.ParseBoolean(semicolonStr);
            }

            if (spaceStr != null && spaceStr.Length > 0)
            {
                isSpaceDelimiter = Utility.ParseBoolean(spaceStr);
            }

            if (tabStr != null && tabStr.Length > 0)
            {
                isTabDelimiter = Utility.ParseBoolean(tabStr);
            }

            if (delimitedStr != null && delimitedStr.Length > 0)
            {
                isFileDelimited = Utility.ParseBoolean(delimitedStr);
            }

            while (true)
            {
                // An inner loop collects each textField. TextField's constructor leaves the reader
                // on that field's end, and the Read at the bottom of the loop moves past it.
                if (reader.IsStartElement() && reader.LocalName == "textFields" && reader.NamespaceURI == Namespace.Spreadsheet)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "textField" && reader.NamespaceURI == Namespace.Spreadsheet)
                        {
                            TextField textField = new TextField(reader);
                            textFields.Add(textField);
                        }

                        // Leaves the inner loop on the textFields end tag or on a self-closing
                        // textFields. The outer test then fails, because the name is not textPr,
                        // so one more Read follows.
                        if ((reader.LocalName == "textFields" && reader.NamespaceURI == Namespace.Spreadsheet) &&
                            (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Stops on the textPr end tag or on a self-closing textPr, leaving the reader
                // there for the caller. A textFields element is expected only as a child; one
                // found anywhere else is also collected.
                if ((reader.LocalName == "textPr" && reader.NamespaceURI == Namespace.Spreadsheet) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a copy of the current instance.
        /// </summary>
        /// <returns>A TextImportSettings instance.</returns>
        public TextImportSettings Clone()
        {
            TextImportSettings textImportSettings = new TextImportSettings();

            // Each field is cloned, so edits to the copy's fields or list never affect this
            // instance.
            foreach (TextField textField in this.textFields)
            {
                textImportSettings.textFields.Add(textField.Clone());
            }

            textImportSettings.codePage = codePage;
            textImportSettings.isCommaDelimiter = isCommaDelimiter;
            textImportSettings.consecutive = consecutive;
            textImportSettings.decimalSeparator = decimalSeparator;
            textImportSettings.isFileDelimited = isFileDelimited;
            textImportSettings.delimiter = delimiter;
            textImportSettings.fileType = fileType;
            textImportSettings.firstRow = firstRow;
            textImportSettings.promptForFileName = promptForFileName;
            textImportSettings.qualifier = qualifier;
            textImportSettings.isSemicolonDelimiter = isSemicolonDelimiter;
            textImportSettings.sourceFileName = sourceFileName;
            textImportSettings.isSpaceDelimiter = isSpaceDelimiter;
            textImportSettings.isTabDelimiter = isTabDelimiter;
            textImportSettings.thousandsSeparator = thousandsSeparator;

            return textImportSettings;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<TextPr");

            if (promptForFileName)
            {
                stringBuilder.Append(" PromptForFileName=\"" + promptForFileName.ToString() + "\"");
            }

            if (fileType != FileType.None)
            {
                stringBuilder.Append(" FileType=\"" + Utility.ToString(fileType) + "\"");
            }

            if (codePage > -1)
            {
                stringBuilder.Append(" CodePage=\"" + codePage.ToString() + "\"");
            }

            if (firstRow > -1)
            {
                stringBuilder.Append(" FirstRow=\"" + firstRow.ToString() + "\"");
            }

            if (sourceFileName != null)
            {
                stringBuilder.Append(" SourceFileName=\"" + Utility.EncodeXmlValue(sourceFileName) + "\"");
            }

            if (isFileDelimited)
            {
                stringBuilder.Append(" IsFileDelimited=\"" + isFileDelimited.ToString() + "\"");
            }

            if (decimalSeparator != null)
            {
                stringBuilder.Append(" DecimalSeparator=\"" + Utility.EncodeXmlValue(decimalSeparator) + "\"");
            }

            if (thousandsSeparator != null)
            {
                stringBuilder.Append(" ThousandsSeparator=\"" + Utility.EncodeXmlValue(thousandsSeparator) + "\"");
            }

            if (isTabDelimiter)
            {
                stringBuilder.Append(" IsTabDelimiter=\"" + isTabDelimiter.ToString() + "\"");
            }

            if (isSpaceDelimiter)
            {
                stringBuilder.Append(" IsSpaceDelimiter=\"" + isSpaceDelimiter.ToString() + "\"");
            }

            if (isCommaDelimiter)
            {
                stringBuilder.Append(" IsCommaDelimiter=\"" + isCommaDelimiter.ToString() + "\"");
            }

            if (isSemicolonDelimiter)
            {
                stringBuilder.Append(" IsSemicolonDelimiter=\"" + isSemicolonDelimiter.ToString() + "\"");
            }

            if (consecutive)
            {
                stringBuilder.Append(" Consecutive=\"" + consecutive.ToString() + "\"");
            }

            if (qualifier != Qualifier.None)
            {
                stringBuilder.Append(" Qualifier=\"" + Utility.ToString(qualifier) + "\"");
            }

            if (delimiter != null)
            {
                stringBuilder.Append(" Delimiter=\"" + Utility.EncodeXmlValue(delimiter) + "\"");
            }

            // The attribute part ends with ">" rather than "/>", because child textFields may
            // follow and the string is always closed with "</TextPr>".
            string str = stringBuilder.ToString() + ">";

            if (textFields.Count > 0)
            {
                // The count is taken from the list itself, so a list with 3 fields yields
                // count="3". An empty list emits no textFields wrapper at all.
                str += "<textFields count=\"" + textFields.Count + "\">";

                for (int i = 0; i < textFields.Count; i++)
                {
                    // Repeated string concatenation copies the string on each pass, so the cost
                    // grows with the number of fields.
                    str += textFields[i].ToString();
                }

                str += "</textFields>";
            }

            str += "</TextPr>";

            return str;
        }

        internal static bool IsRepresentedBy(string localName)
        {
            if (localName == "textPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the collection of TextField parameters.
        /// </summary>
        public IList<TextField> TextFields
        {
            // Returns the live list, not a copy, so callers' additions and removals take effect
            // directly and are carried over by Clone.
            get
            {
                return textFields;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the code page to be used to convert the text file input to Unicode when the data is imported.
        /// </summary>
        public int CodePage
        {
            get { return codePage; }
            set { codePage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating that a comma is a character to be treated as a delimiter when importing a comma-delimited (.csv) file.If the file is not comma-delimited, this attribute shall be ignored.
        /// </summary>
        public bool IsCommaDelimiter
        {
            get { return isCommaDelimiter; }
            set { isCommaDelimiter = value; }
        }

        /// <summary>
        /// Gets or sets indicates whether to treat consecutive delimiters as one delimiter when importing the file.
        /// </summary>
        public bool Consecutive
        {
            get { return consecutive; }
            set { consecutive = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating which character is used as the decimal separator.
        /// </summary>
        public string DecimalSeparator
        {
            get { return decimalSeparator; }
            set { decimalSeparator = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the file is delimited (i.e., the import file does not have fixed width fields).
        /// </summary>
        public bool IsFileDelimited
        {
            get { return isFileDelimited; }
            set { isFileDelimited = value; }
        }

        /// <summary>
        /// Gets or sets a semicolon-separated list of custom delimiters.
        /// </summary>
        public string Delimiter
        {
            get { return delimiter; }
            set { delimiter = value; }
        }

        /// <summary>
        /// Gets or sets the character representation of a type property.
        /// </summary>
        public FileType FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the first row of the text file to be imported in the Spreadsheet application.
        /// </summary>
        public int FirstRow
        {
            get { return firstRow; }
            set { firstRow = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user is prompted for the file name before the connection will be refreshed.
        /// </summary>
        public bool PromptForFileName
        {
            get { return promptForFileName; }
            set { promptForFileName = value; }
        }

        /// <summary>
        /// Gets or sets a value denoting the text qualifier used at the boundary of text fields in the text file.
        /// </summary>
        public Qualifier Qualifier
        {
            get { return qualifier; }
            set { qualifier = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the semicolon is used to delimit values in the text file.
        /// </summary>
        public bool IsSemicolonDelimiter
        {
            get { return isSemicolonDelimiter; }
            set { isSemicolonDelimiter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the file name of the text file.
        /// </summary>
        public string SourceFileName
        {
            get { return sourceFileName; }
            set { sourceFileName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating that a space is a character to be treated as a delimiter when importing a delimited text file. 
        /// </summary>
        public bool IsSpaceDelimiter
        {
            get { return isSpaceDelimiter; }
            set { isSpaceDelimiter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating that a tab is a character to be treated as a delimiter when importing a delimited text file.
        /// </summary>
        public bool IsTabDelimiter
        {
            get { return isTabDelimiter; }
            set { isTabDelimiter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating which character is used as the thousands separator in the text file.
        /// </summary>
        public string ThousandsSeparator
        {
            get { return thousandsSeparator; }
            set { thousandsSeparator = value; }
        }
    }
}
