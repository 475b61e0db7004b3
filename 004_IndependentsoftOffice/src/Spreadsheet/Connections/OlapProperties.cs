namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents information about an OLAP data source.
    /// </summary>
    public class OlapProperties
    {
        private bool local;
        private string localConnection;
        private bool localRefresh;
        /// <summary>
        /// -1 means rowDrillCount was absent. Zero and above are written back, for example 0
        /// becomes rowDrillCount="0".
        /// </summary>
        private int rowDrillCount=-1;
        private bool sendLocale;
        private bool serverFill;
        private bool serverFont;
        private bool serverFontColor;
        private bool serverNumberFormat;

        /// <summary>
        /// Creates a new OlapProperties instance.
        /// </summary>
        public OlapProperties()
        {
        }

        internal OlapProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads only attributes, then moves the reader to the olapPr end tag, or stays on an empty
        /// tag. Child content is not kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTag = "olapPr";

            localConnection = reader.XmlReader.GetAttribute("localConnection");

            string tmpLocal = reader.XmlReader.GetAttribute("local");
            string tmpLocalRefresh = reader.XmlReader.GetAttribute("localRefresh");
            string tmpRowDrillCount = reader.XmlReader.GetAttribute("rowDrillCount");
            string tmpSendLocale = reader.XmlReader.GetAttribute("sendLocale");
            string tmpServerFine = reader.XmlReader.GetAttribute("serverFill");
            string tmpServerFont = reader.XmlReader.GetAttribute("serverFont");
            string tmpServerFontColor = reader.XmlReader.GetAttribute("serverFontColor");
            string tmpServerNumberFormat = reader.XmlReader.GetAttribute("serverNumberFormat");

            if (tmpLocal != null && tmpLocal.Length > 0)
            {
                local = SpreadsheetEnumUtil.ParseBoolean(tmpLocal);
            }

            if (tmpLocalRefresh != null && tmpLocalRefresh.Length > 0)
            {
                localRefresh = SpreadsheetEnumUtil.ParseBoolean(tmpLocalRefresh);
            }

            if (tmpRowDrillCount != null && tmpRowDrillCount.Length > 0)
            {
                // int.Parse throws on text that is not a number. The exception leaves both the
                // connection and the part unloaded.
                rowDrillCount = int.Parse(tmpRowDrillCount);
            }

            if (tmpSendLocale != null && tmpSendLocale.Length > 0)
            {
                sendLocale = SpreadsheetEnumUtil.ParseBoolean(tmpSendLocale);
            }

            if (tmpServerFine != null && tmpServerFine.Length > 0)
            {
                serverFill = SpreadsheetEnumUtil.ParseBoolean(tmpServerFine);
            }

            if (tmpServerFont != null && tmpServerFont.Length > 0)
            {
                serverFont = SpreadsheetEnumUtil.ParseBoolean(tmpServerFont);
            }

            if (tmpServerFontColor != null && tmpServerFontColor.Length > 0)
            {
                serverFontColor = SpreadsheetEnumUtil.ParseBoolean(tmpServerFontColor);
            }

            if (tmpServerNumberFormat != null && tmpServerNumberFormat.Length > 0)
            {
                serverNumberFormat = SpreadsheetEnumUtil.ParseBoolean(tmpServerNumberFormat);
            }

            // An attribute that is present but false gives the same state as one that is absent,
            // so it is not written back on save.
            while (true)
            {
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this OlapProperties instance.
        /// </summary>
        /// <returns>OlapProperties instance.</returns>
        public OlapProperties Clone()
        {
            return new OlapProperties()
            {
                local = local,
                localConnection = localConnection,
                localRefresh = localRefresh,
                rowDrillCount = rowDrillCount,
                sendLocale = sendLocale,
                serverFill = serverFill,
                serverFont = serverFont,
                serverFontColor = serverFontColor,
                serverNumberFormat = serverNumberFormat
            };
        }

        /// <summary>
        /// Returns the string that represents this OlapProperties object.  
        /// </summary>
        /// <returns>String that represents this OlapProperties object.</returns>
        public override string ToString()
        {
            string olapAttributes="";

            if (local)
            {
                olapAttributes += " local=\"1\"";
            }

            if (localConnection != null)
            {
                olapAttributes += " localConnection=\"" + Util.EncodeEscapeCharacters(localConnection) + "\"";
            }

            if (localRefresh)
            {
                olapAttributes += " localRefresh=\"1\"";
            }

            if (sendLocale)
            {
                olapAttributes += " sendLocale=\"1\"";
            }

            if (rowDrillCount > -1)
            {
                olapAttributes += " rowDrillCount=\"" + rowDrillCount.ToString() + "\"";
            }

            if (serverFill)
            {
                olapAttributes += " serverFill=\"1\"";
            }

            if (serverNumberFormat)
            {
                olapAttributes += " serverNumberFormat=\"1\"";
            }

            if (serverFont)
            {
                olapAttributes += " serverFont=\"1\"";
            }

            if (serverFontColor)
            {
                olapAttributes += " serverFontColor=\"1\"";
            }

            // Attributes are written in a fixed order. With every flag false, no local connection
            // and rowDrillCount -1, the result is exactly "<olapPr/>".
            return "<olapPr" + olapAttributes + "/>";
        }

        /// <summary>
        /// Must match the empty output of ToString exactly. Connection uses it to leave out an
        /// olapPr that carries no data.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<olapPr/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets true if the data provider is external to this workbook. Otherwise, false.
        /// </summary>
        public bool Local
        {
            get
            {
                return local;
            }
            set
            {
				local = value;
            }
        }

        /// <summary>
        /// Gets or sets the id of the local connection for local OLAP data.
        /// </summary>
        public string LocalConnection
        {
            get
            {
                return localConnection;
            }
            set
            {
                localConnection = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the cube values are refreshed to display as if the grid is expanded onto the next row. Otherwise, false.
        /// </summary>
        public bool LocalRefresh
        {
            get
            {
                return localRefresh;
            }
            set
            {
                localRefresh = value;
            }
        }

        /// <summary>
        /// Gets or sets number of extra rows to deep load for each expand on table or numeric field(s).
        /// </summary>
        public int RowDrillCount
        {
            get
            {
                return rowDrillCount;
            }
            set
            {
                rowDrillCount = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the locale identifier of the machine running the application is passed to the server. Otherwise, false.
        /// </summary>
        public bool SendLocale
        {
            get
            {
                return sendLocale;
            }
            set
            {
                sendLocale = value;
            }
        }

        /// <summary>
        /// Gets or sets true if only the added or modified formatting of the cube content should be shown. Otherwise, false.
        /// </summary>
        public bool ServerFill
        {
            get
            {
                return serverFill;
            }
            set
            {
                serverFill = value;
            }
        }

        /// <summary>
        /// Gets or sets True if only the added or modified formatting of the cube content should be shown. Otherwise, False.
        /// </summary>
        public bool ServerFont
        {
            get
            {
                return serverFont;
            }
            set
            {
                serverFont = value;
            }
        }

        /// <summary>
        /// Gets or sets True if only the added or modified formatting of the cube content should be shown. Otherwise, False.
        /// </summary>
        public bool ServerFontColor
        {
            get
            {
                return serverFontColor;
            }
            set
            {
                serverFontColor = value;
            }
        }

        /// <summary>
        /// Gets or sets True if only the added or modified formatting of the cube content should be shown. Otherwise, False.
        /// </summary>
        public bool ServerNumberFormat
        {
            get
            {
                return serverNumberFormat;
            }
            set
            {
                serverNumberFormat = value;
            }
        }
    }
}
