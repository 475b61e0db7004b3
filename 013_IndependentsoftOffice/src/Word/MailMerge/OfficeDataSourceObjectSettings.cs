/*
 * Holds the mail merge data source settings of a Word document's w:odso element. It can read them
 * from an XML reader, deep-copy them and write them back as markup. Parse walks the reader forward
 * to the closing odso element and fills fields from the child elements it recognizes. Recipient
 * records are loaded from a package part found through the relationship table and the shared
 * office document. ToString builds the markup and, when a source or recipients are set, also
 * stores new relationship items and recipients on the SharedObjects singleton, so calling it
 * changes shared state.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.MailMerge
{
    /// <summary>
    /// Represents object specific setting in office data source object setting
    /// </summary>
    public class OfficeDataSourceObjectSettings
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // A fresh instance has every field at its default, so its ToString yields just the
            // opening and closing odso tags. Because its source is null and its recipient list is
            // empty, that call stores nothing on SharedObjects.
            return xml == null || xml.Length == 0 || xml == new OfficeDataSourceObjectSettings().ToString();
        }

        /// <summary>
        /// -1 means unset: ToString writes colDelim only for values above -1, so 0 is written.
        /// </summary>
        private long columnDelimiter = -1;
        /// <summary>
        /// Three states: False leaves fHdr out, True writes fHdr with 1 and Off writes fHdr with 0.
        /// </summary>
        private ExtendedBoolean firstRowContainsColumnNames = ExtendedBoolean.False;
        private IList<FieldMappingData> fieldMappings = new List<FieldMappingData>();
        private IList<RecipientData> recipients = new List<RecipientData>();
        private string source = null;
        private string tableName = null;
        /// <summary>
        /// None leaves the type element out of the output.
        /// </summary>
        private MailMergeSourceType type = MailMergeSourceType.None;
        private string universalDataLinkConnectionString = null;

        public OfficeDataSourceObjectSettings()
        {

        }

        /// <summary>
        /// The reader must be positioned on or inside the odso element. Parsing consumes it and
        /// leaves the reader on its end, or on the start element if odso is empty.
        /// </summary>
        internal OfficeDataSourceObjectSettings(InternalXmlReader xmlConfigReader)
        {
            Parse(xmlConfigReader);
        }

        private void Parse(InternalXmlReader xmlConfigReader)
        {
            // Loops until the current node is the end element of w:odso. The break at the bottom
            // also covers an empty <w:odso/>, which has no end element.
            while (!(xmlConfigReader.XmlReader.LocalName == "odso" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W) || xmlConfigReader.XmlReader.NodeType != XmlNodeType.EndElement)
            {
                if (xmlConfigReader.XmlReader.LocalName == "colDelim" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string val = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        // long.Parse throws on non-numeric text. An absent or empty attribute
                        // leaves the delimiter at -1.
                        columnDelimiter = long.Parse(val);
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "fHdr" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string val = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null)
                    {
                        // A false value becomes Off, not False, so that ToString writes the
                        // element back with 0 instead of dropping it.
                        if (Util.ParseBoolean(val) == true)
                        {
                            firstRowContainsColumnNames = ExtendedBoolean.True;
                        }
                        else
                        {
                            firstRowContainsColumnNames = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        // An fHdr element without val counts as on.
                        firstRowContainsColumnNames = ExtendedBoolean.True;
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "fieldMapData" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    // The FieldMappingData constructor reads its element from the same reader and
                    // advances it.
                    FieldMappingData fieldMappingData = new FieldMappingData(xmlConfigReader);
                    fieldMappings.Add(fieldMappingData);
                }
                else if (xmlConfigReader.XmlReader.LocalName == "recipientData" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string sourceId = xmlConfigReader.XmlReader.GetAttribute("id", Namespace.R);

                    if (sourceId != null && sourceId.Length > 0)
                    {
                        // The relationship id is resolved to a target; a missing entry is checked
                        // for just below.
                        RelationshipItem odsoSource = xmlConfigReader.Relationship.Items[sourceId];

                        if (odsoSource != null)
                        {
                            OfficeDocument packageAccess = SharedOfficeDocument.GetInstance().OfficeDocument;

                            // The part key joins the main document folder name with the
                            // relationship target. For example, folder "word" and target
                            // "recipientData.mapi" give "word/recipientData.mapi".
                            var recipients = new Word.MailMerge.Recipients(packageAccess.inputFileTable[packageAccess.mainDocumentFolderName + "/" + odsoSource.Target]);
                            // Replaces the whole recipient list, not adding to it.
                            this.recipients = recipients.RecipientsData;
                        }
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "src" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string sourceId = xmlConfigReader.XmlReader.GetAttribute("id", Namespace.R);

                    if (sourceId != null && sourceId.Length > 0)
                    {
                        RelationshipItem odsoSource = xmlConfigReader.Relationship.Items[sourceId];

                        // Only the target path is kept, not the id, so ToString creates a fresh
                        // relationship for it on output.
                        source = odsoSource.Target;
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "table" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    // Stored as read, so it stays null when the attribute is absent.
                    tableName = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (xmlConfigReader.XmlReader.LocalName == "type" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string val = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        type = global::WordEnumConverter.ParseMailMergeSourceType(val);
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "udl" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    universalDataLinkConnectionString = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);
                }

                // Stops before Read so the reader is not moved past the odso element.
                if (xmlConfigReader.XmlReader.LocalName == "odso" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && (xmlConfigReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlConfigReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlConfigReader.XmlReader.Read();
            }
        }

        public OfficeDataSourceObjectSettings Clone()
        {
            // Field mappings and recipients are copied through their own Clone methods. Strings
            // and enum values are plain assignments.
            OfficeDataSourceObjectSettings clone = new OfficeDataSourceObjectSettings();

            clone.columnDelimiter = columnDelimiter;

            foreach(FieldMappingData fieldMappingData in fieldMappings)
            {
                clone.fieldMappings.Add(fieldMappingData.Clone());
            }

            clone.firstRowContainsColumnNames = firstRowContainsColumnNames;

            foreach (RecipientData recipient in recipients)
            {
                clone.recipients.Add(recipient.Clone());
            }

            clone.source = source;
            clone.tableName = tableName;
            clone.type = type;
            clone.universalDataLinkConnectionString = universalDataLinkConnectionString;

            return clone;
        }

        public override string ToString()
        {
            // Children are appended in a fixed order: udl, table, src, colDelim, type, fHdr, field
            // mappings, then recipientData. Attribute text is passed through
            // Util.EncodeEscapeCharacters.
            string stumpXmlString = "<w:odso>";

            if (universalDataLinkConnectionString != null)
            {
                stumpXmlString = stumpXmlString + " <w:udl w:val=\"" + Util.EncodeEscapeCharacters(universalDataLinkConnectionString) + "\"/>";
            }

            if (tableName != null)
            {
                stumpXmlString = stumpXmlString + " <w:table w:val=\"" + Util.EncodeEscapeCharacters(tableName) + "\"/>";
            }

            if (source != null)
            {
                SharedObjects odsoSourceCollection = SharedObjects.GetInstance();
                // The source path becomes a mailMergeSource relationship with External target
                // mode.
                RelationshipItem odsoSource = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/mailMergeSource", source, "External");

                // The id comes from the new item's hash code, so a hash of 12345 gives "rId12345".
                // Each call builds a new item, so the id can differ between calls.
                string temporaryId = "rId" + odsoSource.GetHashCode();
                odsoSource.ID = temporaryId;

                // Assigning it replaces any source relationship item stored on the singleton by an
                // earlier call.
                odsoSourceCollection.SourceRelationshipItem = odsoSource;
                stumpXmlString = stumpXmlString + " <w:src r:id=\"" + Util.EncodeEscapeCharacters(odsoSource.ID) + "\"/>";
            }

            if (columnDelimiter > -1)
            {
                stumpXmlString = stumpXmlString + " <w:colDelim w:val=\"" + columnDelimiter.ToString() + "\"/>";
            }

            if (type != MailMergeSourceType.None)
            {
                stumpXmlString = stumpXmlString + " <w:type w:val=\"" + global::WordEnumConverter.FormatMailMergeSourceType(type) + "\"/>";
            }

            // False omits fHdr entirely, while Off and True are both written.
            if (firstRowContainsColumnNames != ExtendedBoolean.False)
            {
                if (firstRowContainsColumnNames == ExtendedBoolean.Off)
                {
                    stumpXmlString = stumpXmlString + " <w:fHdr w:val=\"0\"/>";
                }
                else
                {
                    stumpXmlString = stumpXmlString + " <w:fHdr w:val=\"1\"/>";
                }
            }

            for (int i = 0; i < fieldMappings.Count; i++)
            {
                // Each mapping appends its own markup with no separator added here.
                stumpXmlString = stumpXmlString + fieldMappings[i].ToString();
            }

            if (recipients.Count > 0)
            {
                SharedObjects odsoSourceCollection = SharedObjects.GetInstance();
                // The recipient relationship always points at the fixed target
                // "recipientData.mapi".
                RelationshipItem odsoSource = new RelationshipItem("http://schemas.microsoft.com/office/2006/relationships/recipientData", "recipientData.mapi");

                // Here the id comes from the hash code of the recipient list itself, not from the
                // new item.
                string temporaryId = "rId" + recipients.GetHashCode();
                odsoSource.ID = temporaryId;

                odsoSourceCollection.RecipientsRelationshipItem = odsoSource;
                // The list is wrapped in a Recipients object and stored on the singleton next to
                // its relationship item, replacing any set before.
                var mailMergeRecipients = new Word.MailMerge.Recipients(recipients);
                odsoSourceCollection.Recipients = mailMergeRecipients;

                stumpXmlString = stumpXmlString + " <w:recipientData r:id=\"" + Util.EncodeEscapeCharacters(odsoSource.ID) + "\"/>";
            }

            stumpXmlString = stumpXmlString + "</w:odso>";

            return stumpXmlString;
        }

        internal static bool IsUdlPrefix(string val)
        {
            // Only the exact, case-sensitive string "FILE" returns true.
            if (val == "FILE")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets delimiter that separates columns in the ODBC connection.
        /// </summary>
        public long ColumnDelimiter
        {
            // Returns -1 when no delimiter is set. Setting -1 or less leaves colDelim out of the
            // output.
            get { return columnDelimiter; }
            set { columnDelimiter = value; }
        }

        /// <summary>
        /// Gets or sets the first row in the ODBC connection that contains column names.
        /// </summary>
        public ExtendedBoolean FirstRowContainsColumnNames
        {
            get { return firstRowContainsColumnNames; }
            set { firstRowContainsColumnNames = value; }
        }

        /// <summary>
        /// Gets field mapping data object.
        /// </summary>
        public IList<FieldMappingData> FieldMappings
        {
            // Returns the live list, so mappings added to it are written by ToString and copied by
            // Clone.
            get { return fieldMappings; }
        }

        /// <summary>
        /// Gets selected recipient mail merge data source records.
        /// </summary>
        public IList<RecipientData> Recipients
        {
            // Returns the live list. While it has any items, ToString writes recipientData and
            // stores the recipients on SharedObjects.
            get { return recipients; }
        }

        /// <summary>
        /// Gets or sets a valid relative path or URL for the mail merge data source.
        /// </summary>
        public string Source
        {
            get { return source; }
            // The path is kept as given, and the relationship and its id are created only when
            // ToString runs.
            set { source = value; }
        }

        /// <summary>
        ///  Gets or sets table or query that is used in the ODBC connection for the mail merge data source.
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            // Null leaves the table element out, while an empty string writes it with an empty
            // value.
            set { tableName = value; }
        }

        /// <summary>
        /// Gets or sets type of mail merge data source.
        /// </summary>
        public MailMergeSourceType Type
        {
            get { return type; }
            // Setting None leaves the type element out of the output.
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets ODBC connection string that specifies the mail merge data source.
        /// </summary>
        public string UniversalDataLinkConnectionString
        {
            get { return universalDataLinkConnectionString; }
            // Null leaves the udl element out. Any other value is written escaped.
            set { universalDataLinkConnectionString = value; }
        }
    }
}
