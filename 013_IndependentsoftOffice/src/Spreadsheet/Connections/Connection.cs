/*
 * Holds one SpreadsheetML data connection: it reads the attributes and child elements (database,
 * OLAP, text import and web query settings, plus query parameters) from a shared XML reader,
 * exposes them as properties, deep-copies them and writes them back as a connection element.
 * Parsing hands the same reader to each child type's constructor, which moves it through that
 * child, and the loop here resumes from wherever the child left it. Int fields use -1 and enum
 * fields use None to mean absent. ToString drops every such value and every false flag, so only
 * attributes that carry information are written back.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    public class Connection
    {
        private bool backgroundRefresh;
        private bool isDeleted;
        private string description;
        /// <summary>
        /// Sub-objects start as empty instances rather than null, so Clone and ToString can call
        /// into them without checks. Parse replaces one only when its child element is present. A
        /// default DatabaseProperties renders as "&lt;dbPr /&gt;", which its IsEmpty recognises, so
        /// ToString leaves it out.
        /// </summary>
        private DatabaseProperties databaseProperties = new DatabaseProperties();
        private OlapProperties olapProperties = new OlapProperties();
        /// <summary>
        /// This is the live list returned by QueryParameters. Parse appends to it, starting from
        /// the empty list created here.
        /// </summary>
        private IList<Parameter> queryParameters = new List<Parameter>();
        private TextImportSettings textImportSettings = new TextImportSettings();
        private WebQueryProperties webQueryProperties = new WebQueryProperties();
        /// <summary>
        /// None means no credentials attribute, and ToString skips it; the same holds for
        /// reconnectionMethod and databaseSourceType.
        /// </summary>
        private CredentialsMethod credentials = CredentialsMethod.None;
        /// <summary>
        /// -1 marks an unset value for this int field and the other int fields below. ToString
        /// writes each one only when it is above -1, so any negative value set through a property
        /// is dropped as well.
        /// </summary>
        private int id = -1;
        private int automaticRefreshInterval = -1;
        private int minimumRefreshableVersion = -1;
        private ReconnectionMethod reconnectionMethod = Spreadsheet.Connections.ReconnectionMethod.None;
        private int refreshedVersion = -1;
        private DatabaseSourceType databaseSourceType = Spreadsheet.Connections.DatabaseSourceType.None;
        private bool keepAlive;
        private string name;
        private bool isNew;
        private string connectionFile;
        private bool onlyUseConnectionFile;
        private bool refreshOnLoad;
        private bool saveData;
        private bool savePassword;
        private string singleSignOnID;
        private string sourceFile;

        /// <summary>
        /// Every field stays at its default: flags false, ints -1, enums None, strings null,
        /// sub-objects empty and the parameter list empty.
        /// </summary>
        public Connection()
        {

        }

        /// <summary>
        /// Expects the reader in includedPart to sit on a connection start element in the
        /// SpreadsheetML namespace, as ConnectionCollection arranges. On return the reader is on
        /// &lt;/connection&gt;, or still on the start tag if the element was self-closing.
        /// </summary>
        internal Connection(EmbeddedPackagePart includedPart)
        {
            Parse(includedPart);
        }

        /// <summary>
        /// All attributes are read first, while the reader is still on the connection start tag.
        /// Once the loop below starts calling Read, GetAttribute would address other nodes.
        /// </summary>
        private void Parse(EmbeddedPackagePart includedPart)
        {
            // Local name of the element whose end tag, or self-closing form, stops the loop below.
            string endTag = "connection";

            // String attributes are copied as read. An absent attribute leaves null, while an
            // empty one keeps an empty string, which ToString later writes back as an empty
            // attribute.
            description = includedPart.xmlReader.GetAttribute("description");
            name = includedPart.xmlReader.GetAttribute("name");
            connectionFile = includedPart.xmlReader.GetAttribute("connectionFile");
            singleSignOnID = includedPart.xmlReader.GetAttribute("ssId");
            sourceFile = includedPart.xmlReader.GetAttribute("sourceFile");

            string attributeValue = includedPart.xmlReader.GetAttribute("background");

            // Typed attributes are converted only when present and non-empty, so background=""
            // leaves the field at its default.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                backgroundRefresh = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("credentials");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                credentials = EnumConverter.StringToCredentialsMethod(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("deleted");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                isDeleted = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("id");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // int.Parse throws on text that is not a valid Int32, so a malformed or
                // overflowing id aborts the whole parse instead of falling back to -1.
                id = int.Parse(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("interval");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // The value is stored without any range check, and ToString writes it back only
                // when it is above -1.
                automaticRefreshInterval = int.Parse(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("keepAlive");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                keepAlive = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("minRefreshableVersion");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                minimumRefreshableVersion = int.Parse(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("new");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                isNew = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("onlyUseConnectionFile");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                onlyUseConnectionFile = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("reconnectionMethod");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                reconnectionMethod = EnumConverter.StringToReconnectionMethod(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("refreshedVersion");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                refreshedVersion = int.Parse(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("refreshOnLoad");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                refreshOnLoad = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("saveData");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                saveData = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("savePassword");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                savePassword = EnumConverter.StringToBool(attributeValue);
            }

            attributeValue = includedPart.xmlReader.GetAttribute("type");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                databaseSourceType = EnumConverter.StringToDatabaseSourceType(attributeValue);
            }

            // Walks the connection's content one node per pass. Each pass tests the current node
            // against every known child, so children are accepted in any order. The child
            // constructors consume their element with the same reader, and the end-tag check stops
            // the loop at </connection>, or on the first pass when the connection element is
            // self-closing.
            while (true)
            {
                // IsStartElement first moves past whitespace and similar nodes to content, which
                // is why it is called again before each name test.
                if (includedPart.xmlReader.IsStartElement())
                {
                    if (includedPart.xmlReader.LocalName == "dbPr" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                    {
                        // A later dbPr would replace this one, so only the last occurrence of each
                        // single child is kept.
                        databaseProperties = new DatabaseProperties(includedPart);
                    }
                }

                if (includedPart.xmlReader.IsStartElement())
                {
                    if (includedPart.xmlReader.LocalName == "olapPr" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                    {
                        olapProperties = new OlapProperties(includedPart);
                    }
                }

                if (includedPart.xmlReader.IsStartElement())
                {
                    if (includedPart.xmlReader.LocalName == "parameters" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                    {
                        // Collects every parameter element until </parameters>. It stops on the
                        // first pass if parameters is self-closing. The count attribute is not
                        // read; the list grows only from the parameter elements found.
                        while (true)
                        {
                            if (includedPart.xmlReader.IsStartElement())
                            {
                                if (includedPart.xmlReader.LocalName == "parameter" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                                {
                                    // Parameters are appended in document order, after any already
                                    // in the list.
                                    Parameter parameter = new Parameter(includedPart);
                                    queryParameters.Add(parameter);
                                }
                            }

                            // This test comes after the parameter test because on the first pass
                            // the reader is still on the parameters start tag. That tag must not
                            // end the loop unless it is self-closing.
                            if (includedPart.xmlReader.LocalName == "parameters" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                            {
                                if (includedPart.xmlReader.NodeType == XmlNodeType.EndElement || includedPart.xmlReader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            includedPart.xmlReader.Read();
                        }
                    }
                }

                if (includedPart.xmlReader.IsStartElement())
                {
                    if (includedPart.xmlReader.LocalName == "textPr" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                    {
                        textImportSettings = new TextImportSettings(includedPart);
                    }
                }

                if (includedPart.xmlReader.IsStartElement())
                {
                    if (includedPart.xmlReader.LocalName == "webPr" && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                    {
                        webQueryProperties = new WebQueryProperties(includedPart);
                    }
                }

                // Matches both </connection> and a self-closing <connection/>. Elements with other
                // names, nested or not, never stop the loop.
                if (includedPart.xmlReader.LocalName == endTag && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                {
                    if (includedPart.xmlReader.NodeType == XmlNodeType.EndElement || includedPart.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Read runs only after every test, so a node left behind by a child constructor is
                // still checked against the end tag before the reader moves on.
                includedPart.xmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy. Each sub-object and every parameter is cloned, so changing the copy's
        /// children or list leaves this instance untouched. Scalar and string fields are assigned
        /// directly.
        /// </summary>
        public Connection Clone()
        {
            Connection clone = new Connection();

            clone.databaseProperties = databaseProperties.Clone();
            clone.olapProperties = olapProperties.Clone();

            // The clone's list is the empty one from its field initializer, so this yields exactly
            // one copy of each parameter, in the same order.
            foreach (Parameter parameter in queryParameters)
            {
                clone.queryParameters.Add(parameter.Clone());
            }

            clone.textImportSettings = textImportSettings.Clone();
            clone.webQueryProperties = webQueryProperties.Clone();
            clone.backgroundRefresh = backgroundRefresh;
            clone.credentials = credentials;
            clone.isDeleted = isDeleted;
            clone.description = description;
            clone.id = id;
            clone.automaticRefreshInterval = automaticRefreshInterval;
            clone.keepAlive = keepAlive;
            clone.minimumRefreshableVersion = minimumRefreshableVersion;
            clone.name = name;
            clone.isNew = isNew;
            clone.connectionFile = connectionFile;
            clone.onlyUseConnectionFile = onlyUseConnectionFile;
            clone.reconnectionMethod = reconnectionMethod;
            clone.refreshedVersion = refreshedVersion;
            clone.refreshOnLoad = refreshOnLoad;
            clone.saveData = saveData;
            clone.savePassword = savePassword;
            clone.singleSignOnID = singleSignOnID;
            clone.sourceFile = sourceFile;
            clone.databaseSourceType = databaseSourceType;
            return clone;
        }

        /// <summary>
        /// Builds the element by string concatenation with a fixed attribute order. Each attribute
        /// is followed by a space. With only ID set to 3, the start tag comes out as &lt;connection
        /// id="3" &gt;, and with nothing set it is "&lt;connection &gt;".
        /// </summary>
        public override string ToString()
        {
            string xml = "<connection ";

            if (id > -1)
            {
                xml += "id=\"" + id.ToString() + "\" ";
            }

            // Null string fields are omitted. Non-null values, empty ones included, pass through
            // Util.EncodeXml before being quoted.
            if (sourceFile != null)
            {
                xml += "sourceFile=\"" + Util.EncodeXml(sourceFile) + "\" ";
            }

            if (connectionFile != null)
            {
                xml += "connectionFile=\"" + Util.EncodeXml(connectionFile) + "\" ";
            }

            // Flags are written only when true, and always as "1". A false flag is omitted rather
            // than written as "0".
            if (keepAlive)
            {
                xml += "keepAlive=\"1\" ";
            }

            if (automaticRefreshInterval > -1)
            {
                xml += "interval=\"" + automaticRefreshInterval.ToString() + "\" ";
            }

            if (name != null)
            {
                xml += "name=\"" + Util.EncodeXml(name) + "\" ";
            }

            if (description != null)
            {
                xml += "description=\"" + Util.EncodeXml(description) + "\" ";
            }

            if (databaseSourceType != DatabaseSourceType.None)
            {
                xml += "type=\"" + EnumConverter.DatabaseSourceTypeToString(databaseSourceType) + "\" ";
            }

            if (reconnectionMethod != ReconnectionMethod.None)
            {
                xml += "reconnectionMethod=\"" + EnumConverter.ReconnectionMethodToString(reconnectionMethod) + "\" ";
            }

            if (refreshedVersion > -1)
            {
                xml += "refreshedVersion=\"" + refreshedVersion.ToString() + "\" ";
            }

            if (minimumRefreshableVersion > -1)
            {
                xml += "minRefreshableVersion=\"" + minimumRefreshableVersion.ToString() + "\" ";
            }

            if (savePassword)
            {
                xml += "savePassword=\"1\" ";
            }

            if (isNew)
            {
                xml += "new=\"1\" ";
            }

            if (isDeleted)
            {
                xml += "deleted=\"1\" ";
            }

            if (onlyUseConnectionFile)
            {
                xml += "onlyUseConnectionFile=\"1\" ";
            }

            if (backgroundRefresh)
            {
                xml += "background=\"1\" ";
            }

            if (refreshOnLoad)
            {
                xml += "refreshOnLoad=\"1\" ";
            }

            if (saveData)
            {
                xml += "saveData=\"1\" ";
            }

            if (credentials != CredentialsMethod.None)
            {
                xml += "credentials=\"" + EnumConverter.CredentialsMethodToString(credentials) + "\" ";
            }

            if (singleSignOnID != null)
            {
                xml += "ssId=\"" + Util.EncodeXml(singleSignOnID) + "\" ";
            }

            // The start tag is always closed with > and a separate </connection> follows, so the
            // element is never written self-closing, even without children.
            xml += ">";

            // Each child is rendered first, and its static IsEmpty test on that text decides
            // whether it is included. For DatabaseProperties the test matches the exact text
            // "<dbPr />".
            string dbProperties = databaseProperties.ToString();

            if (!DatabaseProperties.IsEmpty(dbProperties))
            {
                xml += dbProperties;
            }

            string olap = olapProperties.ToString();

            if (!OlapProperties.IsEmpty(olap))
            {
                xml += olap;
            }

            // Children are written in the order dbPr, olapPr, webPr, textPr, parameters, whatever
            // order Parse met them in.
            string web = webQueryProperties.ToString();

            if (!WebQueryProperties.IsEmpty(web))
            {
                xml += web;
            }

            string text = textImportSettings.ToString();

            if (!TextImportSettings.IsEmpty(text))
            {
                xml += text;
            }

            // The parameters wrapper is written only for a non-empty list, with count taken from
            // the list. For example, two parameters give <parameters count="2"> followed by both
            // elements and </parameters>.
            if (queryParameters.Count > 0)
            {
                xml += @"<parameters count=""" + queryParameters.Count + @""">";

                for (int i = 0; i < queryParameters.Count; i++)
                {
                    xml += queryParameters[i].ToString();
                }

                xml += "</parameters>";
            }

            xml += "</connection>";

            return xml;
        }

        /// <summary>
        /// The sub-object properties have no setter. Callers change the returned instance in place,
        /// and the change shows up in the next ToString.
        /// </summary>
        public DatabaseProperties DatabaseProperties
        {
            get { return databaseProperties; }
        }

        public OlapProperties OlapProperties
        {
            get { return olapProperties; }
        }

        /// <summary>
        /// Returns the live list, so adding or removing items through it changes what ToString
        /// writes.
        /// </summary>
        public IList<Parameter> QueryParameters
        {
            get { return queryParameters; }
        }

        public TextImportSettings TextImportSettings
        {
            get { return textImportSettings; }
        }

        public WebQueryProperties WebQueryProperties
        {
            get { return webQueryProperties; }
        }

        public bool BackgroundRefresh
        {
            get { return backgroundRefresh; }
            set { backgroundRefresh = value; }
        }

        /// <summary>
        /// Setting None removes the credentials attribute from the output.
        /// </summary>
        public CredentialsMethod Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }

        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Setting -1, or any negative value, removes the id attribute from the output.
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public int AutomaticRefreshInterval
        {
            get { return automaticRefreshInterval; }
            set { automaticRefreshInterval = value; }
        }

        public bool KeepAlive
        {
            get { return keepAlive; }
            set { keepAlive = value; }
        }

        public int MinimumRefreshableVersion
        {
            get { return minimumRefreshableVersion; }
            set { minimumRefreshableVersion = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public string ConnectionFile
        {
            get { return connectionFile; }
            set { connectionFile = value; }
        }

        public bool OnlyUseConnectionFile
        {
            get { return onlyUseConnectionFile; }
            set { onlyUseConnectionFile = value; }
        }

        public ReconnectionMethod ReconnectionMethod
        {
            get { return reconnectionMethod; }
            set { reconnectionMethod = value; }
        }

        public int RefreshedVersion
        {
            get { return refreshedVersion; }
            set { refreshedVersion = value; }
        }

        public bool RefreshOnLoad
        {
            get { return refreshOnLoad; }
            set { refreshOnLoad = value; }
        }

        public bool SaveData
        {
            get { return saveData; }
            set { saveData = value; }

        }

        public bool SavePassword
        {
            get { return savePassword; }
            set { savePassword = value; }
        }

        /// <summary>
        /// Read from and written to the ssId attribute.
        /// </summary>
        public string SingleSignOnID
        {
            get { return singleSignOnID; }
            set { singleSignOnID = value; }
        }

        public string SourceFile
        {
            get { return sourceFile; }
            set { sourceFile = value; }
        }

        /// <summary>
        /// Read from and written to the type attribute; None leaves that attribute out.
        /// </summary>
        public DatabaseSourceType DatabaseSourceType
        {
            get { return databaseSourceType; }
            set { databaseSourceType = value; }
        }
    }
}
