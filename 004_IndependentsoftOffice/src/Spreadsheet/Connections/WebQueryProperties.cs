using System;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents a Spreadsheet WebQueryProperties.
    /// </summary>
    public class WebQueryProperties
    {
        private bool consecutive;
        private bool createdInExcel97;
        private bool datesAsText;
        private string editPage;
        /// <summary>
        /// -1 marks "not set"; ToString writes firstRow only when it is 0 or more.
        /// </summary>
        private int firstRow = -1;
        /// <summary>
        /// None means "not set" and suppresses the htmlFormat attribute.
        /// </summary>
        private HtmlFormattingHandling htmlFormattingHandling = HtmlFormattingHandling.None;
        private bool htmlTablesOnly;
        private bool importXmlSourceData;
        private bool isXmlSource;
        private bool parsePre;
        private string post;
        private bool refreshedInExcel2000;
        private string url;

        /// <summary>
        /// Creates a new spreadsheet webqueryproperties.
        /// </summary>
        public WebQueryProperties()
        {
        }

        internal WebQueryProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads webPr attributes only; any child content is skipped up to the closing webPr tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String END_ELEMENT = "webPr";

            // Raw attribute text is kept as is, and null when absent, so ToString can tell absent
            // from empty.
            this.editPage = reader.XmlReader.GetAttribute("editPage");
            this.post = reader.XmlReader.GetAttribute("post");
            this.url = reader.XmlReader.GetAttribute("url");

            // These locals shadow fields of the same name, so assignments to the fields use
            // "this.".
            string consecutive = reader.XmlReader.GetAttribute("consecutive");
            string firstRow = reader.XmlReader.GetAttribute("firstRow");
            string htmlFormat = reader.XmlReader.GetAttribute("htmlFormat");
            string htmlTables = reader.XmlReader.GetAttribute("htmlTables");
            string parsePre = reader.XmlReader.GetAttribute("parsePre");
            string sourceData = reader.XmlReader.GetAttribute("sourceData");
            string textDates = reader.XmlReader.GetAttribute("textDates");
            string xl2000 = reader.XmlReader.GetAttribute("xl2000");
            string xl97 = reader.XmlReader.GetAttribute("xl97");
            string xml = reader.XmlReader.GetAttribute("xml");

            if (consecutive != null && consecutive.Length > 0)
            {
                this.consecutive = SpreadsheetEnumUtil.ParseBoolean(consecutive);
            }

            if (firstRow != null && firstRow.Length > 0)
            {
                // int.Parse throws on malformed or out-of-range text, aborting the parse.
                this.firstRow = int.Parse(firstRow);
            }

            if (htmlFormat != null && htmlFormat.Length > 0)
            {
                htmlFormattingHandling = SpreadsheetEnumUtil.ParseHtmlFormattingHandling(htmlFormat);
            }

            if (htmlTables != null && htmlTables.Length > 0)
            {
                htmlTablesOnly = SpreadsheetEnumUtil.ParseBoolean(htmlTables);
            }

            if (parsePre != null && parsePre.Length > 0)
            {
                this.parsePre = SpreadsheetEnumUtil.ParseBoolean(parsePre);
            }

            if (sourceData != null && sourceData.Length > 0)
            {
                importXmlSourceData = SpreadsheetEnumUtil.ParseBoolean(sourceData);
            }

            if (textDates != null && textDates.Length > 0)
            {
                datesAsText = SpreadsheetEnumUtil.ParseBoolean(textDates);
            }

            if (xl2000 != null && xl2000.Length > 0)
            {
                refreshedInExcel2000 = SpreadsheetEnumUtil.ParseBoolean(xl2000);
            }

            if (xl97 != null && xl97.Length > 0)
            {
                createdInExcel97 = SpreadsheetEnumUtil.ParseBoolean(xl97);
            }

            if (xml != null && xml.Length > 0)
            {
                isXmlSource = SpreadsheetEnumUtil.ParseBoolean(xml);
            }

            // Stops on the end tag or, for an empty webPr, on the start tag itself, since no
            // EndElement node follows it.
            while (true)
            {
                if (reader.XmlReader.LocalName == END_ELEMENT && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new spreadsheet webqueryproperties that is a copy of the current instance.
        /// </summary>
        /// <returns>A new spreadsheet webqueryproperties that is a copy of this instance.</returns>
        public WebQueryProperties Clone()
        {
            // All fields are value types or strings, so copying them field by field gives an
            // independent instance.
            WebQueryProperties webQueryProperties = new WebQueryProperties();

            webQueryProperties.consecutive = consecutive;
            webQueryProperties.editPage = editPage;
            webQueryProperties.firstRow = firstRow;
            webQueryProperties.htmlFormattingHandling = htmlFormattingHandling;
            webQueryProperties.htmlTablesOnly = htmlTablesOnly;
            webQueryProperties.parsePre = parsePre;
            webQueryProperties.post = post;
            webQueryProperties.importXmlSourceData = importXmlSourceData;
            webQueryProperties.datesAsText = datesAsText;
            webQueryProperties.url = url;
            webQueryProperties.refreshedInExcel2000 = refreshedInExcel2000;
            webQueryProperties.createdInExcel97 = createdInExcel97;
            webQueryProperties.isXmlSource = isXmlSource;

            return webQueryProperties;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Boolean flags are written only when true; false relies on the reader's default.
            string webPrAttributes = "";

            if (isXmlSource)
            {
                webPrAttributes = webPrAttributes + " xml=\"1\"";
            }

            if (importXmlSourceData)
            {
                webPrAttributes = webPrAttributes + " sourceData=\"1\"";
            }

            if (parsePre)
            {
                webPrAttributes = webPrAttributes + " parsePre=\"1\"";
            }

            if (consecutive)
            {
                webPrAttributes = webPrAttributes + " consecutive=\"1\"";
            }

            if (firstRow > -1)
            {
                webPrAttributes = webPrAttributes + " firstRow=\"" + firstRow + "\"";
            }

            if (createdInExcel97)
            {
                webPrAttributes = webPrAttributes + " xl97=\"1\"";
            }

            if (datesAsText)
            {
                webPrAttributes = webPrAttributes + " textDates=\"1\"";
            }

            if (refreshedInExcel2000)
            {
                webPrAttributes = webPrAttributes + " xl2000=\"1\"";
            }

            if (url != null)
            {
                // URL and post data are escaped because they routinely contain ampersands and
                // quotes.
                webPrAttributes = webPrAttributes + " url=\"" + Util.EncodeEscapeCharacters(url) + "\"";
            }

            if (post != null)
            {
                webPrAttributes = webPrAttributes + " post=\"" + Util.EncodeEscapeCharacters(post) + "\"";
            }

            if (htmlTablesOnly)
            {
                webPrAttributes = webPrAttributes + " htmlTables=\"1\"";
            }

            if (htmlFormattingHandling != HtmlFormattingHandling.None)
            {
                webPrAttributes = webPrAttributes + " htmlFormat=\"" + SpreadsheetEnumUtil.ParseHtmlFormattingHandling(htmlFormattingHandling) + "\"";
            }

            if (editPage != null)
            {
                webPrAttributes = webPrAttributes + " editPage=\"" + Util.EncodeEscapeCharacters(editPage) + "\"";
            }

            // Written as an open and close pair even when empty, which keeps "<webPr></webPr>" the
            // exact empty form.
            string xml = "<webPr" + webPrAttributes + ">";

            xml = xml + "</webPr>";
            return xml;
        }

        /// <summary>
        /// Matches only ToString's all-default output, so callers can drop the element when nothing
        /// is set.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<webPr></webPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets whether the delimiter chars should be considered as one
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
        /// Gets or sets the editable page.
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
        /// Gets or sets the first row of data.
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
        /// Gets or sets the HTML formatting handling.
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
        /// Gets or sets whether the web query contains an HTML table and it has to be formatted as such in the file.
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
        /// Gets or sets whether the web query should process <pre></pre> tags.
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
        /// Gets or sets the post data.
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
        /// Gets or sets whether the XML source data of the target location should get refreshed.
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
        /// Gets or sets whether dates are to be treated as text.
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
        /// Gets or sets address of web query.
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
        /// Gets or sets whether spreadsheet file had been refreshed in Excel 2000.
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
        /// Gets or sets whether spreadsheet file had been created in Excel 97.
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
        /// Gets or sets whether the XML source data of the target location should get refreshed prior to navigation.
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
