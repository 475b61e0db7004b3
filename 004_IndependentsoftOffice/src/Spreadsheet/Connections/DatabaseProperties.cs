namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents external database connection parameters and settings.
    /// </summary>
    public class DatabaseProperties
    {
        private string command;
        private CommandType commandType = Connections.CommandType.None;
        private string connection;
        private string serverCommand;

        /// <summary>
        /// Creates a new DatabaseProperties instance.
        /// </summary>
        public DatabaseProperties()
        {
        }

        internal DatabaseProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Only attributes are read. The loop just moves the reader to the dbPr end tag, or stays
        /// on an empty tag, so anything inside dbPr is not kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTag = "dbPr";

            command = reader.XmlReader.GetAttribute("command");
            connection = reader.XmlReader.GetAttribute("connection");
            serverCommand = reader.XmlReader.GetAttribute("serverCommand");

            string tmpCommandType = reader.XmlReader.GetAttribute("commandType");

            if (tmpCommandType != null && tmpCommandType.Length > 0)
            {
                commandType = SpreadsheetEnumUtil.ParseCommandType(tmpCommandType);
            }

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
        /// Creates a copy of this DatabaseProperties instance.
        /// </summary>
        /// <returns>DatabaseProperties instance.</returns>
        public DatabaseProperties Clone()
        {
            return new DatabaseProperties()
            {
                command = command,
                commandType = commandType,
                connection = connection,
                serverCommand = serverCommand
            };
        }

        /// <summary>
        /// Returns the string that represents this DatabaseProperties object.  
        /// </summary>
        /// <returns>String that represents this DatabaseProperties object.</returns>
        public override string ToString()
        {
            string databaseAttributes = "";

            if (connection != null)
            {
                databaseAttributes += " connection=\"" + Util.EncodeEscapeCharacters(connection) + "\"";
            }

            if (command != null)
            {
                databaseAttributes += " command=\"" + Util.EncodeEscapeCharacters(command) + "\"";
            }

            if (serverCommand != null)
            {
                databaseAttributes += " serverCommand=\"" + Util.EncodeEscapeCharacters(serverCommand) + "\"";
            }

            if (commandType != Connections.CommandType.None)
            {
                databaseAttributes += " commandType=\"" + SpreadsheetEnumUtil.ParseCommandType(commandType) + "\"";
            }

            // Always a self-closing element. With no attributes set the result is exactly
            // "<dbPr/>", and IsEmpty checks for that.
            return "<dbPr" + databaseAttributes + "/>";
        }

        /// <summary>
        /// Compares the whole serialized text, so it must stay in step with the empty output of
        /// ToString. Any added default attribute would make it always false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<dbPr/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets command text.
        /// </summary>
        public string Command
        {
            get
            {
                return command;
            }
            set
            {
                command = value;
            }
        }
		
		/// <summary>
        /// Gets or sets type of Command. One of the Independentsoft.Office.Spreadsheet.Connections.CommandType enumeration values.
        /// </summary>
		public CommandType CommandType
        {
            get
            {
                return commandType;
            }
            set
            {
                commandType = value;
            }
        }

        /// <summary>
        /// Gets or sets connection string.
        /// </summary>
        public string Connection
        {
            get
            {
                return connection;
            }
            set
            {
                connection = value;
            }
        }
		
		/// <summary>
        /// Gets or sets the commands used to validate upon opening the file.
        /// </summary>
		public string ServerCommand
        {
            get
            {
                return serverCommand;
            }
            set
            {
                serverCommand = value;
            }
        }
    }
}
