/// <summary>
/// Holds a document's extended properties. It reads them from an XML part whose root uses the
/// APPLICATION_PROPERTIES namespace, and it can write them back out. The byte constructor passes
/// the XML to Parse, which stores the text of each recognized element in a field: counts are
/// converted with int or long parsing and flags with ParseBool. ToString rebuilds a part from those
/// fields, handling the same nineteen elements that Parse recognizes, and Clone copies every field.
/// Integer counts of zero or less are left out of the output. Nullable fields are written whenever
/// they hold a value, and their properties read as 0 or false when unset.
/// </summary>
internal class ab
{
    private string category;
    private string contentAccessor;
    /// <summary>
    /// Plain int fields such as col, row, sheetId and the three counts use 0 to mean absent.
    /// ToString skips any value that is not above zero, so a parsed 0 or negative number is not
    /// written back.
    /// </summary>
    private int col;
    private int colOff;
    private string contentStatus;
    private string contentType;
    /// <summary>
    /// Nullable, like validated, preserveFormatting, doNotEmbedSystemFont, scaleCrop and
    /// longLongProperty. Null means the element was never read or set. ToString writes the element
    /// whenever a value is present, even 0 or false.
    /// </summary>
    private int? documentVersion;
    private string id;
    private string language;
    private string lastModifiedBy;
    private string revision;
    private bool? validated;
    private int row;
    private bool? preserveFormatting;
    private string sheetName;
    private int rowOff;
    private int charCount;
    private int lineCount;
    private int paraCount;
    private string longStringProperty;
    private bool? doNotEmbedSystemFont;
    private bool? scaleCrop;
    private string serviceName;
    private string textValue;
    private long? longLongProperty;
    private int sheetId;
    /// <summary>
    /// This field and headChildNode hold a whole HeadingPairs or Head element as outer XML text,
    /// children included. ToString appends that text as is, without escaping.
    /// </summary>
    private string headingPairsChildNode;
    private string headChildNode;

    /// <summary>
    /// Leaves every field at its default, so ToString then emits only the XML declaration and an
    /// empty DocumentProperties root. Clone builds its copy from this constructor.
    /// </summary>
    internal ab()
    {
    }

    internal ab(byte[] b)
    {
        // Malformed XML or a non-numeric count makes Parse throw, and the exception leaves the
        // constructor after the stream has been disposed.
        Parse(b);
    }

    /// <summary>
    /// Visits every node in document order. A repeated element overwrites the earlier value, so the
    /// last occurrence wins. Fields whose elements never appear keep their previous values.
    /// </summary>
    private void Parse(byte[] b)
    {
        System.IO.MemoryStream stream = new System.IO.MemoryStream(b);

        try
        {
            XMLReader reader = new XMLReader(stream);
            // Set to false after ReadOuterXml, which already leaves the reader on the node after
            // the consumed element. Calling Read again would skip that node, and it could be the
            // next property.
            bool readNext = true;

            // When readNext is false, the Read call is short-circuited and the current node is
            // tested as it is.
            while (!readNext || reader.wat.Read())
            {
                readNext = true;

                // Every branch requires the APPLICATION_PROPERTIES namespace (i4 and i2 the vt one),
                // so elements with a matching local name in any other namespace are ignored.
                if (reader.wat.IsStartElement() && reader.wat.LocalName == "LastAuthor" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    serviceName = reader.ReadString();
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "i4" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")
                {
                    string value = reader.ReadString();

                    // Empty text leaves longLongProperty null. Text that is non-numeric or out of
                    // range for a long makes long.Parse throw, which aborts the whole parse.
                    if (value != null && value.Length > 0)
                    {
                        longLongProperty = long.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Lines" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    string value = reader.ReadString();

                    // The same rule holds for every int branch: empty text keeps the field at 0,
                    // and text such as "abc" throws from int.Parse.
                    if (value != null && value.Length > 0)
                    {
                        lineCount = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "i2" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        sheetId = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "col" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        col = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Characters" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        charCount = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Title" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    // Title text is stored in category, Category text in contentAccessor, Manager
                    // text in contentStatus and Text text in sheetName. ToString reverses the same
                    // pairings.
                    category = reader.ReadString();
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Category" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    contentAccessor = reader.ReadString();
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Manager" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    contentStatus = reader.ReadString();
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Text" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    sheetName = reader.ReadString();
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "ContentTypeId" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // ContentTypeId text must be an integer here. A value like "0x0101" would
                        // make int.Parse throw.
                        documentVersion = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "row" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        row = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Paragraphs" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        paraCount = int.Parse(value);
                    }
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "HeadingPairs" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    // ReadOuterXml consumes the whole subtree, so vt:i4 or vt:i2 elements nested
                    // inside HeadingPairs stay in the raw string. They never reach the i4 or i2
                    // branches above.
                    headingPairsChildNode = reader.wat.ReadOuterXml();
                    readNext = false;
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "Head" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    headChildNode = reader.wat.ReadOuterXml();
                    readNext = false;
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "LinksUpToDate" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    // ParseBool makes any element that is present set a non-null value. An empty
                    // LinksUpToDate therefore still marks the flag as set, to false.
                    doNotEmbedSystemFont = ParseBool(reader.ReadString());
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "PreserveFormatting" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    preserveFormatting = ParseBool(reader.ReadString());
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "SharedDoc" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    scaleCrop = ParseBool(reader.ReadString());
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == "PolicyValidated" && reader.wat.NamespaceURI == Namespace.APPLICATION_PROPERTIES)
                {
                    validated = ParseBool(reader.ReadString());
                }
            }
        }
        finally
        {
            if (stream != null)
            {
                // Runs even when parsing throws, because it sits in the finally block.
                stream.Dispose();
            }
        }
    }

    private static bool ParseBool(string value)
    {
        // Only the lowercase strings "t" and "true" count as true. Values such as "1", "True", an
        // empty string or null all give false.
        return value == "t" || value == "true";
    }

    internal ab Clone()
    {
        // Copies every field. The raw HeadingPairs and Head XML are strings and the rest are value
        // types or nullable values, so the copy shares no mutable state with the original.
        return new ab
        {
            category = this.category,
            contentAccessor = this.contentAccessor,
            col = this.col,
            contentStatus = this.contentStatus,
            contentType = this.contentType,
            documentVersion = this.documentVersion,
            doNotEmbedSystemFont = this.doNotEmbedSystemFont,
            id = this.id,
            language = this.language,
            lastModifiedBy = this.lastModifiedBy,
            validated = this.validated,
            scaleCrop = this.scaleCrop,
            colOff = this.colOff,
            row = this.row,
            preserveFormatting = this.preserveFormatting,
            sheetName = this.sheetName,
            rowOff = this.rowOff,
            charCount = this.charCount,
            lineCount = this.lineCount,
            paraCount = this.paraCount,
            textValue = this.textValue,
            longStringProperty = this.longStringProperty,
            revision = this.revision,
            serviceName = this.serviceName,
            longLongProperty = this.longLongProperty,
            sheetId = this.sheetId,
            headingPairsChildNode = this.headingPairsChildNode,
            headChildNode = this.headChildNode
        };
    }

    /// <summary>
    /// Output order is fixed and differs from the parse order; only fields that are set are
    /// written. The root declares APPLICATION_PROPERTIES as the default namespace and docPropsVTypes
    /// for the vt prefix, so a copy reparsed by Parse matches its checks.
    /// </summary>
    public override string ToString()
    {
        string value = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";

        value += "<DocumentProperties xmlns=\"" + Namespace.APPLICATION_PROPERTIES + "\" xmlns:vt=\"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes\">";

        if (serviceName != null)
        {
            // EscapeText is applied to each string field written this way, but not to the raw
            // HeadingPairs and Head blocks appended further down.
            value = value + "<LastAuthor>" + XmlFormatHelper.EscapeText(serviceName) + "</LastAuthor>";
        }

        if (category != null)
        {
            value = value + "<Title>" + XmlFormatHelper.EscapeText(category) + "</Title>";
        }

        if (contentAccessor != null)
        {
            value = value + "<Category>" + XmlFormatHelper.EscapeText(contentAccessor) + "</Category>";
        }

        if (contentStatus != null)
        {
            value = value + "<Manager>" + XmlFormatHelper.EscapeText(contentStatus) + "</Manager>";
        }

        if (sheetName != null)
        {
            value = value + "<Text>" + XmlFormatHelper.EscapeText(sheetName) + "</Text>";
        }

        // Written only when above zero. A col of 0 or -1 is omitted, so reparsing the output
        // leaves col at its default 0.
        if (col > 0)
        {
            value = value + "<col>" + col.ToString() + "</col>";
        }

        if (row > 0)
        {
            value = value + "<row>" + row.ToString() + "</row>";
        }

        if (sheetId > 0)
        {
            // sheetId is written under the vt prefix as i2, which Parse reads back into sheetId.
            value = value + "<vt:i2>" + sheetId.ToString() + "</vt:i2>";
        }

        if (paraCount > 0)
        {
            value = value + "<Paragraphs>" + paraCount.ToString() + "</Paragraphs>";
        }

        if (lineCount > 0)
        {
            value = value + "<Lines>" + lineCount.ToString() + "</Lines>";
        }

        if (charCount > 0)
        {
            value = value + "<Characters>" + charCount.ToString() + "</Characters>";
        }

        if (longLongProperty.HasValue)
        {
            // The prefixed element names written here and for vt:i2 use the vt prefix declared on
            // the root element.
            value = value + "<vt:i4>" + longLongProperty.Value.ToString() + "</vt:i4>";
        }

        if (documentVersion.HasValue)
        {
            value = value + "<ContentTypeId>" + documentVersion.Value.ToString() + "</ContentTypeId>";
        }

        if (doNotEmbedSystemFont.HasValue)
        {
            // True is written as "t" and false as "false", and ParseBool reads both back
            // correctly.
            value = value + "<LinksUpToDate>" + (doNotEmbedSystemFont.Value ? "t" : "false") + "</LinksUpToDate>";
        }

        if (headingPairsChildNode != null && headingPairsChildNode.Length > 0)
        {
            // Appended verbatim, with its own tags, between LinksUpToDate and PreserveFormatting.
            value += headingPairsChildNode;
        }

        if (headChildNode != null && headChildNode.Length > 0)
        {
            value += headChildNode;
        }

        if (preserveFormatting.HasValue)
        {
            value = value + "<PreserveFormatting>" + (preserveFormatting.Value ? "t" : "false") + "</PreserveFormatting>";
        }

        if (scaleCrop.HasValue)
        {
            value = value + "<SharedDoc>" + (scaleCrop.Value ? "t" : "false") + "</SharedDoc>";
        }

        if (validated.HasValue)
        {
            value = value + "<PolicyValidated>" + (validated.Value ? "t" : "false") + "</PolicyValidated>";
        }

        value += "</DocumentProperties>";

        return value;
    }

    /// <summary>
    /// Backed by category, which both Parse and ToString pair with the Title element.
    /// </summary>
    internal string CategoryProperty
    {
        get
        {
            return category;
        }

        set
        {
            category = value;
        }
    }

    internal string ContentAccessorProperty
    {
        get
        {
            return contentAccessor;
        }

        set
        {
            contentAccessor = value;
        }
    }

    internal int ColProperty
    {
        get
        {
            return col;
        }

        set
        {
            col = value;
        }
    }

    internal int ColOffProperty
    {
        get
        {
            return colOff;
        }

        set
        {
            colOff = value;
        }
    }

    internal string ContentStatusProperty
    {
        get
        {
            return contentStatus;
        }

        set
        {
            contentStatus = value;
        }
    }

    internal string ContentTypeProperty
    {
        get
        {
            return contentType;
        }

        set
        {
            contentType = value;
        }
    }

    /// <summary>
    /// Returns 0 when unset. Setting any value, even 0, makes documentVersion non-null, so ToString
    /// then writes ContentTypeId with 0. Setting ColProperty to 0 writes nothing.
    /// </summary>
    internal int DocumentVersionProperty
    {
        get
        {
            return documentVersion.GetValueOrDefault();
        }

        set
        {
            documentVersion = value;
        }
    }

    internal string IdProperty
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    internal string LanguageProperty
    {
        get
        {
            return language;
        }

        set
        {
            language = value;
        }
    }

    internal string LastModifiedByProperty
    {
        get
        {
            return lastModifiedBy;
        }

        set
        {
            lastModifiedBy = value;
        }
    }

    internal string RevisionProperty
    {
        get
        {
            return revision;
        }

        set
        {
            revision = value;
        }
    }

    /// <summary>
    /// Reading false can mean either unset or explicitly false. Setting it to either value makes
    /// ToString write PolicyValidated.
    /// </summary>
    internal bool ValidatedProperty
    {
        get
        {
            return validated.GetValueOrDefault();
        }

        set
        {
            validated = value;
        }
    }

    internal int RowProperty
    {
        get
        {
            return row;
        }

        set
        {
            row = value;
        }
    }

    /// <summary>
    /// Same rule as ValidatedProperty: once assigned, even false, PreserveFormatting appears in the
    /// output as "false".
    /// </summary>
    internal bool PreserveFormattingProperty
    {
        get
        {
            return preserveFormatting.GetValueOrDefault();
        }

        set
        {
            preserveFormatting = value;
        }
    }

    /// <summary>
    /// Backed by sheetName, which both Parse and ToString pair with the Text element.
    /// </summary>
    internal string SheetNameProperty
    {
        get
        {
            return sheetName;
        }

        set
        {
            sheetName = value;
        }
    }

    internal int RowOffProperty
    {
        get
        {
            return rowOff;
        }

        set
        {
            rowOff = value;
        }
    }

    internal int CharCountProperty
    {
        get
        {
            return charCount;
        }

        set
        {
            charCount = value;
        }
    }

    internal int LineCountProperty
    {
        get
        {
            return lineCount;
        }

        set
        {
            lineCount = value;
        }
    }

    internal int ParaCountProperty
    {
        get
        {
            return paraCount;
        }

        set
        {
            paraCount = value;
        }
    }

    internal string LongStringProperty
    {
        get
        {
            return longStringProperty;
        }

        set
        {
            longStringProperty = value;
        }
    }

    /// <summary>
    /// Backed by doNotEmbedSystemFont, which is read from and written as LinksUpToDate.
    /// </summary>
    internal bool DoNotEmbedSystemFontProperty
    {
        get
        {
            return doNotEmbedSystemFont.GetValueOrDefault();
        }

        set
        {
            doNotEmbedSystemFont = value;
        }
    }

    /// <summary>
    /// Backed by scaleCrop, which is read from and written as SharedDoc.
    /// </summary>
    internal bool ScaleCropProperty
    {
        get
        {
            return scaleCrop.GetValueOrDefault();
        }

        set
        {
            scaleCrop = value;
        }
    }

    /// <summary>
    /// Backed by serviceName, which Parse fills from LastAuthor and ToString writes back as
    /// LastAuthor.
    /// </summary>
    internal string ServiceNameProperty
    {
        get
        {
            return serviceName;
        }

        set
        {
            serviceName = value;
        }
    }

    internal string TextValueProperty
    {
        get
        {
            return textValue;
        }

        set
        {
            textValue = value;
        }
    }

    /// <summary>
    /// ToString checks only HasValue, so setting 0 here still emits vt:i4 with 0. Parse fills the
    /// field with long.Parse, so values beyond the int range are accepted.
    /// </summary>
    internal long LongLongProperty
    {
        get
        {
            return longLongProperty.GetValueOrDefault();
        }

        set
        {
            longLongProperty = value;
        }
    }

    /// <summary>
    /// Written as vt:i2 only when positive. Parse fills it with int.Parse, so any int the text
    /// holds is stored unchanged.
    /// </summary>
    internal int SheetIdProperty
    {
        get
        {
            return sheetId;
        }

        set
        {
            sheetId = value;
        }
    }
}
