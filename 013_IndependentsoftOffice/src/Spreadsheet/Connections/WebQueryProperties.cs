using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the connection properties that are specific to a web query connection.
    /// </summary>
    public class WebQueryProperties
    {
        private bool consecutive;
        private string editPage;
        /// <summary>
        /// -1 means no first row was given; ToString writes firstRow only when the value is above
        /// -1, so the sentinel also keeps the attribute out of the output.
        /// </summary>
        private int firstRow = -1;
        /// <summary>
        /// None is the default and is never written out, so a parsed htmlFormat that maps to None
        /// is dropped on the next write.
        /// </summary>
        private HtmlFormattingHandling htmlFormattingHandling = HtmlFormattingHandling.None;
        private bool htmlTablesOnly;
        private bool parsePre;
        private string post;
        private bool importXmlSourceData;
        private bool datesAsText;
        private string url;
        private bool refreshedInExcel2000;
        private bool createdInExcel97;
        private bool isXmlSource;

        public WebQueryProperties()
        {
        }

        internal WebQueryProperties(OpenXmlReader reader)
        {
            ParseWebQueryPr(reader);
        }

        /// <summary>
        /// Reads the attributes of the current element before any Read call moves the reader; after
        /// the loop below starts, GetAttribute would refer to other nodes.
        /// </summary>
        private void ParseWebQueryPr(OpenXmlReader reader)
        {
            string qName = "webPr";

            // Each attribute is read as raw text first. An absent attribute yields null, and the
            // field then keeps its default.
            string consecutiveText = reader.XmlReader.GetAttribute("consecutive");
            string editPageText = reader.XmlReader.GetAttribute("editPage");
            string firstRowText = reader.XmlReader.GetAttribute("firstRow");
            string htmlFormatText = reader.XmlReader.GetAttribute("htmlFormat");
            string htmlTablesText = reader.XmlReader.GetAttribute("htmlTables");
            string parsePreText = reader.XmlReader.GetAttribute("parsePre");
            // The attribute names do not all match the field names: "xml" feeds
            // importXmlSourceData, "sourceData" feeds refreshedInExcel2000, "xl97" feeds
            // createdInExcel97 and "xml2007" feeds isXmlSource. ToString uses the same pairs, so
            // keep the two in step.
            string importXmlSourceDataText = reader.XmlReader.GetAttribute("xml");
            string postText = reader.XmlReader.GetAttribute("post");
            string refreshedInExcel2000Text = reader.XmlReader.GetAttribute("sourceData");
            string datesAsTextText = reader.XmlReader.GetAttribute("textDates");
            string urlText = reader.XmlReader.GetAttribute("url");
            string createdInExcel97Text = reader.XmlReader.GetAttribute("xl97");
            string isXmlSourceText = reader.XmlReader.GetAttribute("xml2007");

            // Empty attribute values are skipped like missing ones, so consecutive="" leaves the
            // default false instead of reaching the parser.
            if (consecutiveText != null && consecutiveText.Length > 0)
            {
                consecutive = EnumConverter.ParseBoolean(consecutiveText);
            }

            if (firstRowText != null && firstRowText.Length > 0)
            {
                // int.Parse throws on text that is not an integer, or that overflows Int32, and
                // that stops the whole parse. An explicit "-1" reads back as "not set".
                firstRow = int.Parse(firstRowText);
            }

            if (htmlFormatText != null && htmlFormatText.Length > 0)
            {
                htmlFormattingHandling = EnumConverter.ParseHtmlFormatting(htmlFormatText);
            }

            if (htmlTablesText != null && htmlTablesText.Length > 0)
            {
                htmlTablesOnly = EnumConverter.ParseBoolean(htmlTablesText);
            }

            if (parsePreText != null && parsePreText.Length > 0)
            {
                parsePre = EnumConverter.ParseBoolean(parsePreText);
            }

            if (importXmlSourceDataText != null && importXmlSourceDataText.Length > 0)
            {
                importXmlSourceData = EnumConverter.ParseBoolean(importXmlSourceDataText);
            }

            if (datesAsTextText != null && datesAsTextText.Length > 0)
            {
                datesAsText = EnumConverter.ParseBoolean(datesAsTextText);
            }

            if (refreshedInExcel2000Text != null && refreshedInExcel2000Text.Length > 0)
            {
                refreshedInExcel2000 = EnumConverter.ParseBoolean(refreshedInExcel2000Text);
            }

            if (createdInExcel97Text != null && createdInExcel97Text.Length > 0)
            {
                createdInExcel97 = EnumConverter.ParseBoolean(createdInExcel97Text);
            }

            if (isXmlSourceText != null && isXmlSourceText.Length > 0)
            {
                isXmlSource = EnumConverter.ParseBoolean(isXmlSourceText);
            }

            // String attributes are copied without an empty check, so an empty value stays ""
            // rather than null, and ToString then writes the attribute with an empty value.
            post = postText;
            url = urlText;
            editPage = editPageText;

            // Advances the shared reader toward this element's end so the caller resumes after it.
            // An empty element also satisfies the exit test.
            while (true)
            {
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == Util.x2006Main)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is a bool, int, enum or immutable string, so a memberwise copy gives a fully
        /// independent instance.
        /// </summary>
        public WebQueryProperties Clone()
        {
            return new WebQueryProperties() { consecutive = consecutive, editPage = editPage, firstRow = firstRow, htmlFormattingHandling = htmlFormattingHandling, htmlTablesOnly = htmlTablesOnly, parsePre = parsePre, post = post, importXmlSourceData = importXmlSourceData, datesAsText = datesAsText, url = url, refreshedInExcel2000 = refreshedInExcel2000, createdInExcel97 = createdInExcel97, isXmlSource = isXmlSource };
        }

        /// <summary>
        /// Builds the element as a string. Booleans are written only when true, as "1", so false
        /// and absent both round-trip to absent. Example: consecutive=true and firstRow=2 give
        /// &lt;web:webPr consecutive="1" firstRow="2"&gt;&lt;/web:webPr&gt;.
        /// </summary>
        public override string ToString()
        {
            string retValue = "";
            if (isXmlSource)
            {
                retValue += " xml2007=\"1\"";
            }
            if (importXmlSourceData)
            {
                retValue += " xml=\"1\"";
            }
            if (parsePre)
            {
                retValue += " parsePre=\"1\"";
            }
            if (consecutive)
            {
                retValue += " consecutive=\"1\"";
            }
            if (firstRow > -1)
            {
                retValue += " firstRow=\"" + firstRow.ToString() + "\"";
            }
            if (createdInExcel97)
            {
                retValue += " xl97=\"1\"";
            }
            if (datesAsText)
            {
                retValue += " textDates=\"1\"";
            }
            if (refreshedInExcel2000)
            {
                retValue += " sourceData=\"1\"";
            }
            // Free-text values pass through Util.Encode because they are placed inside
            // double-quoted attribute values.
            if (url != null)
            {
                retValue += " url=\"" + Util.Encode(url) + "\"";
            }
            if (post != null)
            {
                retValue += " post=\"" + Util.Encode(post) + "\"";
            }
            if (htmlTablesOnly)
            {
                retValue += " htmlTables=\"1\"";
            }
            if (htmlFormattingHandling != HtmlFormattingHandling.None)
            {
                retValue += " htmlFormat=\"" + EnumConverter.ConvertHtmlFormatting(htmlFormattingHandling) + "\"";
            }
            if (editPage != null)
            {
                retValue += " editPage=\"" + Util.Encode(editPage) + "\"";
            }

            // The element is always written with an explicit end tag, even when it has no
            // attributes.
            return "<web:webPr" + retValue + ">" + "</web:webPr>";
        }

        /// <summary>
        /// Matches the prefixed qualified name exactly, so the same element under another prefix is
        /// not recognised.
        /// </summary>
        internal static bool IsStartElement(string name)
        {
            if (name == "web:webPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether consecutive data found on the web page referenced is placed in consecutive columns in a result table.
        /// </summary>
        public bool Consecutive
        {
            get
            {
                return consecutive;
            }
            set
            {
                consecutive = value;
            }
        }

        /// <summary>
        /// Specifies the source HTML document that contains data to be readied for editing in Microsoft Excel.
        /// </summary>
        public string EditPage
        {
            get
            {
                return editPage;
            }
            set
            {
                editPage = value;
            }
        }

        /// <summary>
        /// Specifies the initial row of data that is potentially returned as part of a web query.
        /// </summary>
        public int FirstRow
        {
            get
            {
                return firstRow;
            }
            set
            {
                firstRow = value;
            }
        }

        /// <summary>
        /// Determines the level of HTML formatting that can be retained as part of the refresh of this web query.
        /// </summary>
        public HtmlFormattingHandling HtmlFormattingHandling
        {
            get
            {
                return htmlFormattingHandling;
            }
            set
            {
                htmlFormattingHandling = value;
            }
        }

        /// <summary>
        /// Determines whether to import HTML tables only from the given web query source into the resulting worksheet.
        /// </summary>
        public bool HtmlTablesOnly
        {
            get
            {
                return htmlTablesOnly;
            }
            set
            {
                htmlTablesOnly = value;
            }
        }

        /// <summary>
        /// Determines whether text bounded by the {pre} and {/pre} HTML elements is loaded into the same cell or multiple contiguous cells.
        /// </summary>
        public bool ParsePre
        {
            get
            {
                return parsePre;
            }
            set
            {
                parsePre = value;
            }
        }

        /// <summary>
        /// Specifies the POST parameters used to retrieve the specified web page.
        /// </summary>
        public string Post
        {
            get
            {
                return post;
            }
            set
            {
                post = value;
            }
        }

        /// <summary>
        /// Determines whether to refresh the data being pulled from the specified XML web page into a cell table mapping that is associated with the same page.
        /// </summary>
        public bool ImportXmlSourceData
        {
            get
            {
                return importXmlSourceData;
            }
            set
            {
                importXmlSourceData = value;
            }
        }

        /// <summary>
        /// Determines whether to convert dates found as part of this import action into their string equivalents.
        /// </summary>
        public bool DatesAsText
        {
            get
            {
                return datesAsText;
            }
            set
            {
                datesAsText = value;
            }
        }

        /// <summary>
        /// Specifies the URL of a given web page with data that interacts with a formatted list in Microsoft Excel.
        /// </summary>
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        /// <summary>
        /// Determines whether to keep the existing page formatting on an XML import after refreshing that data from its original source.
        /// </summary>
        public bool RefreshedInExcel2000
        {
            get
            {
                return refreshedInExcel2000;
            }
            set
            {
                refreshedInExcel2000 = value;
            }
        }

        /// <summary>
        /// Determines whether to use a file referenced via a headless web query that was created under a prior version of Excel.
        /// </summary>
        public bool CreatedInExcel97
        {
            get
            {
                return createdInExcel97;
            }
            set
            {
                createdInExcel97 = value;
            }
        }

        /// <summary>
        /// Determines whether a web page is an XML source.
        /// </summary>
        public bool IsXmlSource
        {
            get
            {
                return isXmlSource;
            }
            set
            {
                isXmlSource = value;
            }
        }
    }
}
