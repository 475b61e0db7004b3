/*
 * Holds the text-import settings of a connection and converts them between a textPr element and
 * typed fields. Parse reads the textPr attributes from the current element, then walks forward,
 * turning each textField inside textFields into a TextField, until textPr closes. ToString writes
 * the set attributes in a fixed order, plus a counted textFields block when the list has entries.
 * IsEmpty recognizes the output of an instance with nothing set, so a caller can drop it. Unset
 * values are held as -1 numbers, None enums, null strings and false flags.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents a Spreadsheet TextImportSettings.
    /// </summary>
    public class TextImportSettings
    {
        /// <summary>
        /// -1 means no code page; ToString writes codePage for any value from 0 upward.
        /// </summary>
        private int codePage = -1;
        private bool consecutive;
        /// <summary>
        /// The separators and the delimiter hold raw attribute text: null omits them, while an
        /// empty string is written as an empty attribute.
        /// </summary>
        private string decimalSeparator;
        private string delimiter;
        /// <summary>
        /// None leaves fileType out.
        /// </summary>
        private FileType fileType = FileType.None;
        /// <summary>
        /// -1 means unset, in the same way as codePage.
        /// </summary>
        private int firstRow = -1;
        /// <summary>
        /// This flag and the other booleans are written as 1 only when true; false is never
        /// written.
        /// </summary>
        private bool isCommaDelimiter;
        private bool isFileDelimited;
        private bool isSemicolonDelimiter;
        private bool isSpaceDelimiter;
        private bool isTabDelimiter;
        private bool promptForFileName;
        /// <summary>
        /// None leaves qualifier out.
        /// </summary>
        private Qualifier qualifier = Qualifier.None;
        private string sourceFileName;
        private string thousandsSeparator;
        /// <summary>
        /// Starts empty and is never null; an empty list suppresses the textFields block.
        /// </summary>
        private IList<TextField> textFields = new List<TextField>();

        /// <summary>
        /// Creates a new spreadsheet textimportsettings.
        /// </summary>
        public TextImportSettings()
        {
        }

        /// <summary>
        /// The reader must sit on the textPr start element, because Parse reads the attributes
        /// before it moves.
        /// </summary>
        internal TextImportSettings(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String END_ELEMENT = "textPr";

            // Absent string attributes stay null; present ones, even empty ones, are kept exactly
            // as read.
            this.decimalSeparator = reader.XmlReader.GetAttribute("decimal");
            this.delimiter = reader.XmlReader.GetAttribute("delimiter");
            this.sourceFileName = reader.XmlReader.GetAttribute("sourceFile");
            this.thousandsSeparator = reader.XmlReader.GetAttribute("thousands");

            string codePage = reader.XmlReader.GetAttribute("codePage");
            string comma = reader.XmlReader.GetAttribute("comma");
            string consecutive = reader.XmlReader.GetAttribute("consecutive");
            string delimited = reader.XmlReader.GetAttribute("delimited");
            string fileType = reader.XmlReader.GetAttribute("fileType");
            string firstRow = reader.XmlReader.GetAttribute("firstRow");
            string prompt = reader.XmlReader.GetAttribute("prompt");
            string qualifier = reader.XmlReader.GetAttribute("qualifier");
            string semicolon = reader.XmlReader.GetAttribute("semicolon");
            string space = reader.XmlReader.GetAttribute("space");
            string tab = reader.XmlReader.GetAttribute("tab");

            // int.Parse throws on non-numeric or out-of-range text; an absent or empty attribute
            // leaves -1.
            if (codePage != null && codePage.Length > 0)
            {
                this.codePage = int.Parse(codePage);
            }

            // Each flag is parsed only when present and non-empty; otherwise it stays false.
            if (comma != null && comma.Length > 0)
            {
                isCommaDelimiter = SpreadsheetEnumUtil.ParseBoolean(comma);
            }

            if (consecutive != null && consecutive.Length > 0)
            {
                this.consecutive = SpreadsheetEnumUtil.ParseBoolean(consecutive);
            }

            if (delimited != null && delimited.Length > 0)
            {
                isFileDelimited = SpreadsheetEnumUtil.ParseBoolean(delimited);
            }

            // Enum attributes go through SpreadsheetEnumUtil; an absent one leaves None.
            if (fileType != null && fileType.Length > 0)
            {
                this.fileType = SpreadsheetEnumUtil.ParseFileType(fileType);
            }

            if (firstRow != null && firstRow.Length > 0)
            {
                this.firstRow = int.Parse(firstRow);
            }

            if (prompt != null && prompt.Length > 0)
            {
                promptForFileName = SpreadsheetEnumUtil.ParseBoolean(prompt);
            }

            if (qualifier != null && qualifier.Length > 0)
            {
                this.qualifier = SpreadsheetEnumUtil.ParseQualifier(qualifier);
            }

            if (semicolon != null && semicolon.Length > 0)
            {
                isSemicolonDelimiter = SpreadsheetEnumUtil.ParseBoolean(semicolon);
            }

            if (space != null && space.Length > 0)
            {
                isSpaceDelimiter = SpreadsheetEnumUtil.ParseBoolean(space);
            }

            if (tab != null && tab.Length > 0)
            {
                isTabDelimiter = SpreadsheetEnumUtil.ParseBoolean(tab);
            }

            // Each pass checks the current node and then reads one more, so a self-closing textPr
            // ends on the first pass.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textFields" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Collects text fields until textFields closes or turns out to be
                    // self-closing; other nodes inside are skipped.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textField" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            // The TextField constructor stops on the textField closing node or on
                            // a self-closing textField, so the Read below moves past it.
                            TextField textField = new TextField(reader);
                            textFields.Add(textField);
                        }

                        if (reader.XmlReader.LocalName == "textFields" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Stops on the closing textPr node or on a self-closing textPr, leaving the reader
                // there for the caller.
                if (reader.XmlReader.LocalName == END_ELEMENT && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new spreadsheet textimportsettings that is a copy of the current instance.
        /// </summary>
        /// <returns>A new spreadsheet textimportsettings that is a copy of this instance.</returns>
        public TextImportSettings Clone()
        {
            // Each TextField is cloned, and a TextField holds only an int and an enum, so the copy
            // shares no objects with the original; every other field is a value type or a string.
            TextImportSettings textImportSettings = new TextImportSettings();

            foreach (TextField item in textFields)
            {
                textImportSettings.textFields.Add(item.Clone());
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
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attributes are written in the order prompt, fileType, codePage, firstRow,
            // sourceFile, delimited, decimal, thousands, tab, space, comma, semicolon,
            // consecutive, qualifier, delimiter, each only when set.
            string xml = "";

            string textPrAttributes = "";

            if (promptForFileName)
            {
                textPrAttributes = textPrAttributes + " prompt=\"1\"";
            }

            if (fileType != FileType.None)
            {
                textPrAttributes = textPrAttributes + " fileType=\"" + SpreadsheetEnumUtil.ParseFileType(fileType) + "\"";
            }

            // Values above -1 count as set, so a code page of 0 is written.
            if (codePage > -1)
            {
                textPrAttributes = textPrAttributes + " codePage=\"" + codePage + "\"";
            }

            if (firstRow > -1)
            {
                textPrAttributes = textPrAttributes + " firstRow=\"" + firstRow + "\"";
            }

            if (sourceFileName != null)
            {
                // Strings are escaped through Util.EncodeEscapeCharacters before they go into the
                // attribute.
                textPrAttributes = textPrAttributes + " sourceFile=\"" + Util.EncodeEscapeCharacters(sourceFileName) + "\"";
            }

            if (isFileDelimited)
            {
                textPrAttributes = textPrAttributes + " delimited=\"1\"";
            }

            if (decimalSeparator != null)
            {
                textPrAttributes = textPrAttributes + " decimal=\"" + Util.EncodeEscapeCharacters(decimalSeparator) + "\"";
            }

            if (thousandsSeparator != null)
            {
                textPrAttributes = textPrAttributes + " thousands=\"" + Util.EncodeEscapeCharacters(thousandsSeparator) + "\"";
            }

            if (isTabDelimiter)
            {
                textPrAttributes = textPrAttributes + " tab=\"1\"";
            }

            if (isSpaceDelimiter)
            {
                textPrAttributes = textPrAttributes + " space=\"1\"";
            }

            if (isCommaDelimiter)
            {
                textPrAttributes = textPrAttributes + " comma=\"1\"";
            }

            if (isSemicolonDelimiter)
            {
                textPrAttributes = textPrAttributes + " semicolon=\"1\"";
            }

            if (consecutive)
            {
                textPrAttributes = textPrAttributes + " consecutive=\"1\"";
            }

            if (qualifier != Qualifier.None)
            {
                // The enum is turned back into attribute text by the ParseQualifier overload that
                // takes the enum.
                textPrAttributes = textPrAttributes + " qualifier=\"" + SpreadsheetEnumUtil.ParseQualifier(qualifier) + "\"";
            }

            if (delimiter != null)
            {
                textPrAttributes = textPrAttributes + " delimiter=\"" + Util.EncodeEscapeCharacters(delimiter) + "\"";
            }

            // The start tag is always written in open form, never self-closing, which is the form
            // IsEmpty compares against.
            xml = "<textPr" + textPrAttributes + ">";

            // Example: two default text fields give a textFields element with count="2" holding
            // two bare textField elements, since each has type None and position -1; with no
            // fields, the block is left out.
            if (textFields.Count > 0)
            {
                xml = xml + "<textFields count=\"" + textFields.Count + "\">";

                for (int i = 0; i < textFields.Count; i++)
                {
                    xml = xml + textFields[i].ToString();
                }

                xml = xml + "</textFields>";
            }

            xml = xml + "</textPr>";

            return xml;
        }

        /// <summary>
        /// Exact string comparison: true only for ToString output with no attributes and no fields,
        /// as a new instance produces. Any attribute, even codePage 0, makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<textPr></textPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a list of TextFields.
        /// </summary>
        public IList<TextField> TextFields
        {
            // Live list; its count becomes the count attribute on output.
            get
            {
                return textFields;
            }
        }

        /// <summary>
        /// Gets or sets the code page used to open the text file.
        /// </summary>
        public int CodePage
        {
            get
            {
                return codePage;
            }
            // Set -1 to omit codePage.
            set
            {
                codePage = value;
            }
        }

        /// <summary>
        /// Gets or sets whether comma is the delimiter.
        /// </summary>
        public bool IsCommaDelimiter
        {
            get
            {
                return isCommaDelimiter;
            }
            // Written as comma="1" when true; it is set and written independently of Delimiter.
            set
            {
                isCommaDelimiter = value;
            }
        }

        /// <summary>
        /// Gets or sets whether consecutive delimiters are considered one.
        /// </summary>
        public bool Consecutive
        {
            get
            {
                return consecutive;
            }
            // Written as consecutive="1" only when true.
            set
            {
                consecutive = value;
            }
        }

        /// <summary>
        /// Gets or sets character used for the decimal separator.
        /// </summary>
        public string DecimalSeparator
        {
            get
            {
                return decimalSeparator;
            }
            // Null omits decimal; the value is escaped on output.
            set
            {
                decimalSeparator = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the file is delimited.
        /// </summary>
        public bool IsFileDelimited
        {
            get
            {
                return isFileDelimited;
            }
            // Written as delimited="1" only when true.
            set
            {
                isFileDelimited = value;
            }
        }

        /// <summary>
        /// Gets or sets the text file delimiter.
        /// </summary>
        public string Delimiter
        {
            get
            {
                return delimiter;
            }
            // Written last among the attributes and escaped; null omits it.
            set
            {
                delimiter = value;
            }
        }

        /// <summary>
        /// Gets or sets the file type of original text file.
        /// </summary>
        public FileType FileType
        {
            get
            {
                return fileType;
            }
            // None omits fileType.
            set
            {
                fileType = value;
            }
        }

        /// <summary>
        /// Gets or sets the row of file where we should start import.
        /// </summary>
        public int FirstRow
        {
            get
            {
                return firstRow;
            }
            // Set -1 to omit firstRow; values of 0 and up are written.
            set
            {
                firstRow = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the import process should prompt for the file name.
        /// </summary>
        public bool PromptForFileName
        {
            get
            {
                return promptForFileName;
            }
            // Written first among the attributes, as prompt="1", when true.
            set
            {
                promptForFileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the text qualifier.
        /// </summary>
        public Qualifier Qualifier
        {
            get
            {
                return qualifier;
            }
            // None omits qualifier.
            set
            {
                qualifier = value;
            }
        }

        /// <summary>
        /// Gets or sets whether semicolon is the delimiter.
        /// </summary>
        public bool IsSemicolonDelimiter
        {
            get
            {
                return isSemicolonDelimiter;
            }
            // Written as semicolon="1" only when true.
            set
            {
                isSemicolonDelimiter = value;
            }
        }

        /// <summary>
        /// Gets or sets the source filename.
        /// </summary>
        public string SourceFileName
        {
            get
            {
                return sourceFileName;
            }
            // Null omits sourceFile; the value is escaped on output.
            set
            {
                sourceFileName = value;
            }
        }

        /// <summary>
        /// Gets or sets whether space is the delimiter.
        /// </summary>
        public bool IsSpaceDelimiter
        {
            get
            {
                return isSpaceDelimiter;
            }
            // Written as space="1" only when true.
            set
            {
                isSpaceDelimiter = value;
            }
        }

        /// <summary>
        /// Gets or sets whether tab is the delimiter.
        /// </summary>
        public bool IsTabDelimiter
        {
            get
            {
                return isTabDelimiter;
            }
            // Written as tab="1" only when true.
            set
            {
                isTabDelimiter = value;
            }
        }

        /// <summary>
        /// Gets or sets the character used for the thousands separator.
        /// </summary>
        public string ThousandsSeparator
        {
            get
            {
                return thousandsSeparator;
            }
            // Null omits thousands; the value is escaped on output.
            set
            {
                thousandsSeparator = value;
            }
        }
    }
}
