using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
	/// OLAP-online analytical processing structures allow users to swiftly execute multi-dimensional analysis of very large amounts of data.
	/// </summary>
	public class OlapProperties
    {
        /// <summary>
        /// Boolean fields default to false, so an attribute that is absent or empty in the XML
        /// reads the same as one explicitly set to false.
        /// </summary>
        private bool local;
        private string localConnection;
        private bool localRefresh;
        /// <summary>
        /// -1 marks "not specified"; ToString emits RowDrillCount only when the value is 0 or
        /// greater, so any negative value is treated as unset.
        /// </summary>
        private int rowDrillCount = -1;
        private bool sendLocale;
        private bool serverFill;
        private bool serverFont;
        private bool serverFontColor;
        private bool serverNumberFormat;

        /// <summary>
		/// Constructor.
		/// </summary>
		public OlapProperties()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on an olapPr start element; when the constructor
        /// returns, the reader sits on the matching end tag or on the empty element itself.
        /// </summary>
        internal OlapProperties(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes must be read before the loop below advances the reader, because GetAttribute
        /// only sees the attributes of the current element.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            // Null when the attribute is absent; an empty string is kept as is, unlike the flags
            // below, which skip empty values.
            localConnection = reader.GetAttribute("localConnection");
            string localStr = reader.GetAttribute("local");
            string localRefreshStr = reader.GetAttribute("localRefresh");
            string rowDrillCountStr = reader.GetAttribute("rowDrillCount");
            string sendLocaleStr = reader.GetAttribute("sendLocale");
            string serverFillStr = reader.GetAttribute("serverFill");
            string serverFontStr = reader.GetAttribute("serverFont");
            string serverFontColorStr = reader.GetAttribute("serverFontColor");
            string serverNumberFormatStr = reader.GetAttribute("serverNumberFormat");

            if (localStr != null && localStr.Length > 0)
            {
                local = Utility.ParseBoolean(localStr);
            }

            if (localRefreshStr != null && localRefreshStr.Length > 0)
            {
                localRefresh = Utility.ParseBoolean(localRefreshStr);
            }

            // int.Parse uses the current culture and throws on non-numeric or out-of-range text,
            // so a malformed attribute aborts the whole parse.
            if (rowDrillCountStr != null && rowDrillCountStr.Length > 0)
            {
                rowDrillCount = int.Parse(rowDrillCountStr);
            }

            if (sendLocaleStr != null && sendLocaleStr.Length > 0)
            {
                sendLocale = Utility.ParseBoolean(sendLocaleStr);
            }

            if (serverFillStr != null && serverFillStr.Length > 0)
            {
                serverFill = Utility.ParseBoolean(serverFillStr);
            }

            if (serverFontStr != null && serverFontStr.Length > 0)
            {
                serverFont = Utility.ParseBoolean(serverFontStr);
            }

            if (serverFontColorStr != null && serverFontColorStr.Length > 0)
            {
                serverFontColor = Utility.ParseBoolean(serverFontColorStr);
            }

            if (serverNumberFormatStr != null && serverNumberFormatStr.Length > 0)
            {
                serverNumberFormat = Utility.ParseBoolean(serverNumberFormatStr);
            }

            // Skips any child content without interpreting it. For a self-closing olapPr,
            // IsEmptyElement is already true, so no Read happens and the caller keeps its
            // position. A document that ends before the closing tag never satisfies the test, so
            // the loop relies on the reader throwing at end of input.
            while (true)
            {
                if ((reader.LocalName == "olapPr" && reader.NamespaceURI == Namespace.Spreadsheet) &&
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
		/// <returns>An OlapProperties instance.</returns>
		public OlapProperties Clone()
        {
            // Every field is a value type or an immutable string, so copying field by field gives
            // a fully independent instance.
            OlapProperties olapProperties = new OlapProperties();

            olapProperties.local = local;
            olapProperties.localConnection = localConnection;
            olapProperties.localRefresh = localRefresh;
            olapProperties.rowDrillCount = rowDrillCount;
            olapProperties.sendLocale = sendLocale;
            olapProperties.serverFill = serverFill;
            olapProperties.serverFont = serverFont;
            olapProperties.serverFontColor = serverFontColor;
            olapProperties.serverNumberFormat = serverNumberFormat;

            return olapProperties;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Produces an XML-like diagnostic string. It uses the property names rather than the
            // file's attribute names, so it cannot be read back by Parse.
            stringBuilder.Append("<OlapProperties");

            // False flags are left out entirely, so an explicit false and an unset flag produce
            // the same output.
            if (local)
            {
                stringBuilder.Append(" Local=\"" + local.ToString() + "\"");
            }

            if (localConnection != null)
            {
                stringBuilder.Append(" LocalConnection=\"" + Utility.EncodeXmlValue(localConnection) + "\"");
            }

            if (localRefresh)
            {
                stringBuilder.Append(" LocalRefresh=\"" + localRefresh.ToString() + "\"");
            }

            if (sendLocale)
            {
                stringBuilder.Append(" SendLocale=\"" + sendLocale.ToString() + "\"");
            }

            if (rowDrillCount > -1)
            {
                stringBuilder.Append(" RowDrillCount=\"" + rowDrillCount.ToString() + "\"");
            }

            if (serverFill)
            {
                stringBuilder.Append(" ServerFill=\"" + serverFill.ToString() + "\"");
            }

            if (serverNumberFormat)
            {
                stringBuilder.Append(" ServerNumberFormat=\"" + serverNumberFormat.ToString() + "\"");
            }

            if (serverFont)
            {
                stringBuilder.Append(" ServerFont=\"" + serverFont.ToString() + "\"");
            }

            if (serverFontColor)
            {
                stringBuilder.Append(" ServerFontColor=\"" + serverFontColor.ToString() + "\"");
            }

            stringBuilder.Append("/>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Lets callers route an element by local name alone; the namespace is not checked here.
        /// </summary>
        internal static bool IsRepresentedBy(string localName)
        {
            if (localName == "olapPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
		/// Gets or sets a Boolean value that specifies that the refresh operation open the connection to the server.
		/// </summary>
		public bool Local
        {
            get { return local; }
            set { local = value; }
        }

        /// <summary>
        /// Gets or sets the source of the child connection in the connections.xml part to use to refresh the data.
        /// </summary>
        ///
        /// When the user refreshes the OLAP data on the client, the client will use it's connection
        /// information to contact the server to refresh the data. If that information is incorrect
        /// then the client will use the information in the "Connection" attribute of the containing connection
        /// specified in the connections.xml part of this instance and recognized by the workbook.
        public string LocalConnection
        {
            get { return localConnection; }
            set { localConnection = value; }
        }

        /// <summary>
		/// Gets or sets a value that specifies when the OLAP data will be refreshed. If true, it will regresh on every refresh operation; if false it will refresh when the OLAP definition is loaded.
		/// </summary>
        public bool LocalRefresh
        {
            get { return localRefresh; }
            set { localRefresh = value; }
        }

        /// <summary>
		/// Gets or sets the maximum number of rows that can be "drilled down" on the client.
		/// </summary>
		public int RowDrillCount
        {
            get { return rowDrillCount; }
            set { rowDrillCount = value; }
        }

        /// <summary>
        /// Gets or sets a value that sends the client's locale to to the server, modifying how the OLAP is loaded on the server.
        /// </summary>
        public bool SendLocale
        {
            get { return sendLocale; }
            set { sendLocale = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies that the server should fill the range that an OLAP array formula cell range.
        /// </summary>
        public bool ServerFill
        {
            get { return serverFill; }
            set { serverFill = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies that the font of the item on the server is processed before data is sent to the client.
        /// </summary>
        public bool ServerFont
        {
            get { return serverFont; }
            set { serverFont = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies that the font color of the item on the server is processed before data is sent to the client.
        /// </summary>
        public bool ServerFontColor
        {
            get { return serverFontColor; }
            set { serverFontColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies that server number format of the server data is processed before the data is sent to the client.
        /// </summary>
        public bool ServerNumberFormat
        {
            get { return serverNumberFormat; }
            set { serverNumberFormat = value; }
        }
    }
}
