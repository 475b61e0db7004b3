/*
 * Holds one external-data connection of a workbook as an editable object that is read from XML and
 * written back to it. The internal constructor reads the attributes of a connection element from a
 * shared InternalXmlReader. It then walks the children: dbPr, olapPr, textPr and webPr go to their
 * own types, each parameter is added to the query parameter list, and extLst is kept as raw XML.
 * ToString rebuilds the element, writing only attributes whose values differ from the field
 * defaults and only child parts that are not empty. Clone copies the plain fields and calls Clone
 * on every child part and on each parameter.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents a connection to external data.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// Boolean flags start false, which is also the value ToString leaves out, so a flag
        /// appears in the output only when it is true.
        /// </summary>
        private bool backgroundRefresh;
        /// <summary>
        /// Enum fields start at None, and None is the value that makes ToString skip the matching
        /// attribute.
        /// </summary>
        private CredentialsMethod credentials = CredentialsMethod.None;
        private bool isDeleted;
        private string description;
        /// <summary>
        /// -1 marks the id as unset. Parse overwrites it only when the id attribute is present and
        /// non-empty, and ToString writes id only when it is above -1, so 0 is written as id="0".
        /// </summary>
        private int id = -1;
        /// <summary>
        /// The interval, minimum refreshable version and refreshed version fields use the same -1
        /// rule as id, both in Parse and in ToString.
        /// </summary>
        private int automaticRefreshInterval = -1;
        private bool keepAlive;
        private int minimumRefreshableVersion = -1;
        private string name;
        private bool isNew;
        private string connectionFile;
        private bool onlyUseConnectionFile;
        private ReconnectionMethod reconnectionMethod = Connections.ReconnectionMethod.None;
        private int refreshedVersion = -1;
        private bool refreshOnLoad;
        private bool saveData;
        private bool savePassword;
        private string singleSignOnID;
        private string sourceFile;
        private DatabaseSourceType databaseSourceType = Connections.DatabaseSourceType.None;
        /// <summary>
        /// Raw outer XML of the extLst child, kept as text and written back unchanged at the end of
        /// the element; null when the element had none.
        /// </summary>
        private string extensionList;
       
        /// <summary>
        /// Child parts start as empty instances rather than null, so a new object has no null parts
        /// and ToString and Clone call into them without checks. Parse replaces an instance only
        /// when the matching child element appears.
        /// </summary>
        private DatabaseProperties databaseProperties = new DatabaseProperties();
        private OlapProperties olapProperties = new OlapProperties();
        /// <summary>
        /// Parameters are appended in document order. The list is handed out directly through
        /// QueryParameters, so callers edit it in place.
        /// </summary>
        private IList<Parameter> queryParameters = new List<Parameter>();
        private TextImportSettings textImportSettings = new TextImportSettings();
        private WebQueryProperties webQueryProperties = new WebQueryProperties();

        /// <summary>
        /// Creates a new Connection instance.
        /// </summary>
        public Connection()
        {
        }

        /// <summary>
        /// Expects the reader to be on the connection start element, because the attributes are
        /// read from the current node. When it returns, the reader is on the connection end tag, or
        /// still on the start tag if that element is self-closing.
        /// </summary>
        internal Connection(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "connection";

            // A missing string attribute stays null, which ToString treats as absent. An attribute
            // given as an empty string is kept as empty and is written back as an empty attribute.
            description = reader.XmlReader.GetAttribute("description");
            name = reader.XmlReader.GetAttribute("name");
            connectionFile = reader.XmlReader.GetAttribute("odcFile");
            singleSignOnID = reader.XmlReader.GetAttribute("singleSignOnId");
            sourceFile = reader.XmlReader.GetAttribute("sourceFile");

            // Every attribute is read before the loop below moves the reader off this element,
            // since GetAttribute only sees the current node.
            string tmpBackground = reader.XmlReader.GetAttribute("background");
            string tmpCredentials = reader.XmlReader.GetAttribute("credentials");
            string tmpDeleted = reader.XmlReader.GetAttribute("deleted");
            string tmpID = reader.XmlReader.GetAttribute("id");
            string tmpInterval = reader.XmlReader.GetAttribute("interval");
            string tmpKeepAlive = reader.XmlReader.GetAttribute("keepAlive");
            string tmpMinRefreshableVersion = reader.XmlReader.GetAttribute("minRefreshableVersion");
            string tmpNew = reader.XmlReader.GetAttribute("new");
            string tmpOnlyUseConnectionFile = reader.XmlReader.GetAttribute("onlyUseConnectionFile");
            string tmpReconnectionMethod = reader.XmlReader.GetAttribute("reconnectionMethod");
            string tmpRefreshedVersion = reader.XmlReader.GetAttribute("refreshedVersion");
            string tmpRefreshOnLoad = reader.XmlReader.GetAttribute("refreshOnLoad");
            string tmpSaveData = reader.XmlReader.GetAttribute("saveData");
            string tmpSavePassword = reader.XmlReader.GetAttribute("savePassword");
            string tmpType = reader.XmlReader.GetAttribute("type");

            // A missing or empty attribute leaves the field at its default. The same test guards
            // every attribute below.
            if (tmpBackground != null && tmpBackground.Length > 0)
            {
                backgroundRefresh = SpreadsheetEnumUtil.ParseBoolean(tmpBackground);
            }

            if (tmpCredentials != null && tmpCredentials.Length > 0)
            {
                credentials = SpreadsheetEnumUtil.ParseCredentialsMethod(tmpCredentials);
            }

            if (tmpDeleted != null && tmpDeleted.Length > 0)
            {
                isDeleted = SpreadsheetEnumUtil.ParseBoolean(tmpDeleted);
            }

            if (tmpID != null && tmpID.Length > 0)
            {
                // int.Parse throws FormatException or OverflowException on text that is not an
                // integer in range, which ends the whole parse with that exception.
                id = int.Parse(tmpID);
            }

            if (tmpInterval != null && tmpInterval.Length > 0)
            {
                automaticRefreshInterval = int.Parse(tmpInterval);
            }

            if (tmpKeepAlive != null && tmpKeepAlive.Length > 0)
            {
                keepAlive = SpreadsheetEnumUtil.ParseBoolean(tmpKeepAlive);
            }

            if (tmpMinRefreshableVersion != null && tmpMinRefreshableVersion.Length > 0)
            {
                minimumRefreshableVersion = int.Parse(tmpMinRefreshableVersion);
            }

            if (tmpNew != null && tmpNew.Length > 0)
            {
                isNew = SpreadsheetEnumUtil.ParseBoolean(tmpNew);
            }

            if (tmpOnlyUseConnectionFile != null && tmpOnlyUseConnectionFile.Length > 0)
            {
                onlyUseConnectionFile = SpreadsheetEnumUtil.ParseBoolean(tmpOnlyUseConnectionFile);
            }

            if (tmpReconnectionMethod != null && tmpReconnectionMethod.Length > 0)
            {
                reconnectionMethod = SpreadsheetEnumUtil.ParseReconnectionMethod(tmpReconnectionMethod);
            }

            if (tmpRefreshedVersion != null && tmpRefreshedVersion.Length > 0)
            {
                refreshedVersion = int.Parse(tmpRefreshedVersion);
            }

            if (tmpRefreshOnLoad != null && tmpRefreshOnLoad.Length > 0)
            {
                refreshOnLoad = SpreadsheetEnumUtil.ParseBoolean(tmpRefreshOnLoad);
            }

            if (tmpSaveData != null && tmpSaveData.Length > 0)
            {
                saveData = SpreadsheetEnumUtil.ParseBoolean(tmpSaveData);
            }

            if (tmpSavePassword != null && tmpSavePassword.Length > 0)
            {
                savePassword = SpreadsheetEnumUtil.ParseBoolean(tmpSavePassword);
            }

            if (tmpType != null && tmpType.Length > 0)
            {
                databaseSourceType = SpreadsheetEnumUtil.ParseDatabaseSourceType(tmpType);
            }

            // Walks forward one node at a time. Each child constructor consumes its own subtree
            // and returns on that child's end tag or self-closing start tag, so the Read at the
            // bottom steps past it. The first pass sees the connection start element itself; it
            // matches no branch and ends the loop only if it is self-closing.
            while (true)
            {
                // IsStartElement calls MoveToContent, so whitespace and comments between children
                // are passed over before the name test.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dbPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    databaseProperties = new DatabaseProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "olapPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    olapProperties = new OlapProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "parameters" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Inner loop over the parameters element. Each parameter child is parsed and
                    // appended, and the loop stops on the parameters end tag, leaving the outer
                    // Read to move past it.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "parameter" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            Parameter queryParameter = new Parameter(reader);
                            queryParameters.Add(queryParameter);
                        }

                        // For <parameters/> the reader is still on the start tag, so
                        // IsEmptyElement stops the loop before it reads into the following
                        // siblings.
                        if (reader.XmlReader.LocalName == "parameters" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    textImportSettings = new TextImportSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "webPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    webQueryProperties = new WebQueryProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // ReadOuterXml has already moved the reader to the node after extLst, so
                    // continue skips the bottom Read. Without it that next node would be passed
                    // over, and if it were the connection end tag the loop would miss it.
                    extensionList = reader.XmlReader.ReadOuterXml();
                    continue;
                }

                // Ends on </connection>, or at once for a self-closing connection element, because
                // IsEmptyElement is true only on a start tag.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets database properties file information.
        /// </summary>
        public DatabaseProperties DatabaseProperties
        {
            // Returns the live instance, so changes made through it show up in ToString. For a new
            // Connection it renders as <dbPr/>, which ToString drops.
            get
            {
                return databaseProperties;
            }
        }

        /// <summary>
        /// Gets OLAP properties file information.
        /// </summary>
        public OlapProperties OlapProperties
        {
            get
            {
                // Returns the live instance; a new one renders as <olapPr/>, which ToString drops.
                return olapProperties;
            }
        }

        /// <summary>
        /// Gets the list of query parameters.
        /// </summary>
        public IList<Parameter> QueryParameters
        {
            // The property is read-only but the list is mutable; ToString writes a count attribute
            // from the list's Count at the time it runs.
            get
            {
                return queryParameters;
            }
        }

        /// <summary>
        /// Gets encoding settings for the text file.
        /// </summary>
        public TextImportSettings TextImportSettings
        {
            get
            {
                return textImportSettings;
            }
        }

        /// <summary>
        /// Gets HTML import settings.
        /// </summary>
        public WebQueryProperties WebQueryProperties
        {
            get
            {
                return webQueryProperties;
            }
        }

        /// <summary>
        /// Gets or sets true if refresh will occur in background (asynchronously). Otherwise, false.
        /// </summary>
        public bool BackgroundRefresh
        {
            get
            {
                return backgroundRefresh;
            }
            set
            {
                backgroundRefresh = value;
            }
        }

        /// <summary>
        /// Gets or sets method used to get the password information from the connection string. One of the Independentsoft.Office.Spreadsheet.Connections.CredentialsMethod enumeration values.
        /// </summary>
        public CredentialsMethod Credentials
        {
            get
            {
                return credentials;
            }
            set
            {
                credentials = value;
            }
        }

        /// <summary>
        /// Gets or sets true if this connection has been deleted. Otherwise, false.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return isDeleted;
            }
            set
            {
                isDeleted = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the external data connection.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Gets or sets the id of the external data connection.
        /// </summary>
        public int ID
        {
            // Set it to -1 to leave the id attribute out of the output; any value of 0 or more is
            // written.
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the refresh interval.
        /// </summary>
        public int AutomaticRefreshInterval
        {
            // -1 leaves out the interval attribute. Any other value is written exactly as given,
            // with no range check.
            get
            {
                return automaticRefreshInterval;
            }
            set
            {
                automaticRefreshInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the connection must stay alive while the connection exists. Otherwise, false.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return keepAlive;
            }
            set
            {
                keepAlive = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum version of the application that must be used to redisplay external data.
        /// </summary>
        public int MinimumRefreshableVersion
        {
            // Written as minRefreshableVersion only when above -1.
            get
            {
                return minimumRefreshableVersion;
            }
            set
            {
                minimumRefreshableVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the connection.
        /// </summary>
        public string Name
        {
            // null leaves out the name attribute. Non-null text is escaped with
            // Util.EncodeEscapeCharacters when it is written.
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the connection was created by using an ODBC driver but the connection does not contain a reference to an established connection. Otherwise, false.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                isNew = value;
            }
        }

        /// <summary>
        /// Gets or sets the path of the file to read connection information.
        /// </summary>
        public string ConnectionFile
        {
            // Read from and written to the odcFile attribute.
            get
            {
                return connectionFile;
            }
            set
            {
                connectionFile = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the connection should only use the connection information stored in the Office Data File based on the value of the odcFile attribute. Otherwise, false.
        /// </summary>
        public bool OnlyUseConnectionFile
        {
            get
            {
                return onlyUseConnectionFile;
            }
            set
            {
                onlyUseConnectionFile = value;
            }
        }

        /// <summary>
        /// Gets or sets rule that determines that reconnection method the application will use when reconnecting to the data source after the external connection is selected or the data is refreshed. One of the Independentsoft.Office.Spreadsheet.Connections.ReconnectionMethod enumeration values.
        /// </summary>
        public ReconnectionMethod ReconnectionMethod
        {
            get
            {
                return reconnectionMethod;
            }
            set
            {
                reconnectionMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the version of the application used to last manually refresh the data.
        /// </summary>
        public int RefreshedVersion
        {
            get
            {
                return refreshedVersion;
            }
            set
            {
                refreshedVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the data associated with this connection should be refreshed when the file is opened. Otherwise, false.
        /// </summary>
        public bool RefreshOnLoad
        {
            get
            {
                return refreshOnLoad;
            }
            set
            {
                refreshOnLoad = value;
            }
        }

        /// <summary>
        /// Gets or sets true if query data is saved with the workbook. Otherwise, false.
        /// </summary>
        public bool SaveData
        {
            get
            {
                return saveData;
            }
            set
            {
                saveData = value;
            }
        }

        /// <summary>
        /// Gets or sets true if the password is saved with the connection. Otherwise, false.
        /// </summary>
        public bool SavePassword
        {
            get
            {
                return savePassword;
            }
            set
            {
                savePassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the Single Sign On ID of the external data connection.
        /// </summary>
        public string SingleSignOnID
        {
            // Stored in the singleSignOnId attribute, whose spelling differs in case from the
            // property name.
            get
            {
                return singleSignOnID;
            }
            set
            {
                singleSignOnID = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to the saved source file.
        /// </summary>
        public string SourceFile
        {
            get
            {
                return sourceFile;
            }
            set
            {
                sourceFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the query table database source. One of the Independentsoft.Office.Spreadsheet.Connections.DatabaseSourceType enumeration values.
        /// </summary>
        public DatabaseSourceType DatabaseSourceType
        {
            // Backed by the type attribute; None leaves it out.
            get
            {
                return databaseSourceType;
            }
            set
            {
                databaseSourceType = value;
            }
        }

        /// <summary>
        /// Creates a copy of this Connection instance.
        /// </summary>
        /// <returns>Connection instance.</returns>
        public Connection Clone()
        {
            // Starts from a fresh instance and then replaces its empty child parts with clones of
            // this object's parts.
            Connection connection = new Connection();

            connection.databaseProperties = databaseProperties.Clone();
            connection.olapProperties = olapProperties.Clone();

            // Parameters are cloned one by one into the copy's own list, so adding to or removing
            // from either list does not change the other.
            foreach(Parameter queryParameter in queryParameters)
            {
                connection.queryParameters.Add(queryParameter.Clone());
            }

            connection.textImportSettings = textImportSettings.Clone();
            connection.webQueryProperties = webQueryProperties.Clone();

            // Value fields and strings are assigned directly. Strings are immutable, so sharing
            // them cannot let one object change the other.
            connection.backgroundRefresh = backgroundRefresh;
            connection.credentials = credentials;
            connection.isDeleted = isDeleted;
            connection.description = description;
            connection.id = id;
            connection.automaticRefreshInterval = automaticRefreshInterval;
            connection.keepAlive = keepAlive;
            connection.minimumRefreshableVersion = minimumRefreshableVersion;
            connection.name = name;
            connection.isNew = isNew;
            connection.connectionFile = connectionFile;
            connection.onlyUseConnectionFile = onlyUseConnectionFile;
            connection.reconnectionMethod = reconnectionMethod;
            connection.refreshedVersion = refreshedVersion;
            connection.refreshOnLoad = refreshOnLoad;
            connection.saveData = saveData;
            connection.savePassword = savePassword;
            connection.singleSignOnID = singleSignOnID;
            connection.sourceFile = sourceFile;
            connection.databaseSourceType = databaseSourceType;
            // The extension list is carried over as the same raw XML text.
            connection.extensionList = extensionList;

            return connection;
        }

        /// <summary>
        /// Returns the string that represents this Connection object.  
        /// </summary>
        /// <returns>String that represents this Connection object.</returns>
        public override string ToString()
        {
            // Builds the attribute list by appending only non-default values, in a fixed order
            // that does not depend on the order they were read in. For example, id 3, name "Q" and
            // refreshOnLoad true, with everything else at its default, gives <connection id="3"
            // name="Q" refreshOnLoad="1">, then any non-empty parts and </connection>.
            string connectionAttributes = "";

            if (id > -1)
            {
                connectionAttributes=connectionAttributes + " id=\"" + id.ToString()+ "\"";
            }

            // String values are escaped with Util.EncodeEscapeCharacters before they go inside
            // double quotes. A null string is skipped, but an empty string is written as an empty
            // attribute.
            if (sourceFile != null)
            {
                connectionAttributes=connectionAttributes + " sourceFile=\"" + Util.EncodeEscapeCharacters(sourceFile) + "\"";
            }

            if (connectionFile != null)
            {
                connectionAttributes=connectionAttributes + " odcFile=\"" + Util.EncodeEscapeCharacters(connectionFile) + "\"";
            }

            // A true flag is written as "1" and a false flag is left out; the same pattern repeats
            // for each boolean below.
            if (keepAlive)
            {
                connectionAttributes += " keepAlive=\"1\"";
            }

            if (automaticRefreshInterval>-1)
            {
                connectionAttributes=connectionAttributes + " interval=\"" + automaticRefreshInterval.ToString()+ "\"";
            }

            if (name != null)
            {
                connectionAttributes=connectionAttributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (description != null)
            {
                connectionAttributes=connectionAttributes + " description=\"" + Util.EncodeEscapeCharacters(description) + "\"";
            }

            if (databaseSourceType != Connections.DatabaseSourceType.None)
            {
                // Here the ParseDatabaseSourceType overload that takes the enum value produces the
                // attribute text.
                connectionAttributes+= " type=\"" + SpreadsheetEnumUtil.ParseDatabaseSourceType(databaseSourceType) + "\"";
            }

            if (reconnectionMethod != Connections.ReconnectionMethod.None)
            {
                connectionAttributes+= " reconnectionMethod=\"" + SpreadsheetEnumUtil.ParseReconnectionMethod(reconnectionMethod) + "\"";
            }

            if (refreshedVersion>-1)
            {
                connectionAttributes=connectionAttributes + " refreshedVersion=\"" + refreshedVersion.ToString()+ "\"";
            }

            if (minimumRefreshableVersion>-1)
            {
                connectionAttributes=connectionAttributes + " minRefreshableVersion=\"" + minimumRefreshableVersion.ToString()+ "\"";
            }

            if (savePassword)
            {
                connectionAttributes += " savePassword=\"1\"";
            }

            if (isNew)
            {
                connectionAttributes += " new=\"1\"";
            }

            if (isDeleted)
            {
                connectionAttributes += " deleted=\"1\"";
            }

            if (onlyUseConnectionFile)
            {
                connectionAttributes += " onlyUseConnectionFile=\"1\"";
            }

            if (backgroundRefresh)
            {
                connectionAttributes += " background=\"1\"";
            }

            if (refreshOnLoad)
            {
                connectionAttributes += " refreshOnLoad=\"1\"";
            }

            if (saveData)
            {
                connectionAttributes += " saveData=\"1\"";
            }

            if (credentials != Connections.CredentialsMethod.None)
            {
                connectionAttributes+= " credentials=\"" + SpreadsheetEnumUtil.ParseCredentialsMethod(credentials) + "\"";
            }

            if (singleSignOnID != null)
            {
                connectionAttributes=connectionAttributes + " singleSignOnId=\"" + Util.EncodeEscapeCharacters(singleSignOnID) + "\"";
            }

            // The start tag is closed with > rather than />, so the element always gets an
            // explicit </connection> end tag, even when it has no children.
            string text = "<connection" + connectionAttributes + ">";

            // Each child part renders itself and is appended only when its type's IsEmpty does not
            // match the output. For example, DatabaseProperties with no values gives <dbPr/>, and
            // that string is dropped. Parts are written in the order dbPr, olapPr, webPr, textPr.
            string dbProperties = databaseProperties.ToString();

			if (!DatabaseProperties.IsEmpty(dbProperties))
            {
                text += dbProperties;
            }
			
			string olapProps = olapProperties.ToString();
			
			if (!OlapProperties.IsEmpty(olapProps))
            {
                text += olapProps;
            }
			
			string webQueryProps = webQueryProperties.ToString();
			
			if (!WebQueryProperties.IsEmpty(webQueryProps))
            {
                text += webQueryProps;
            }
			
			string textImportSetting = textImportSettings.ToString();
			
			if (!TextImportSettings.IsEmpty(textImportSetting))
            {
                text += textImportSetting;
            }
			
			// The parameters wrapper is written only when there is at least one parameter, and its
			// count comes from the list. For example, two parameters give <parameters count="2">
			// followed by both parameter elements.
			if (queryParameters.Count>0)
			{
				text += "<parameters count=\"" + queryParameters.Count.ToString() +"\">";
                            
				for (int i = 0; i < queryParameters.Count; i++)
                {
					text += queryParameters[i].ToString();
                }
				
				text += "</parameters>";
			}
			
			// The stored extension list is inserted as it is, without escaping, after all other
			// children.
			if (extensionList != null && extensionList.Length > 0)
            {
                text += extensionList;
            }

            text += "</connection>";

            return text;
        }
    }
}
