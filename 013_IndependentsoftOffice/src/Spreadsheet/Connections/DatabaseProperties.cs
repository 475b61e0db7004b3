/*
 * Holds the connection, command, serverCommand and commandType attributes of a dbPr element, and
 * writes them back as a self-closing dbPr. Parse takes the attributes from the reader's current
 * element, then moves the reader to that element's end so the caller's loop can resume. Any child
 * content is skipped and not kept. ToString omits null strings and a None command type, and
 * IsEmpty recognises the output with nothing set, so Connection can leave the element out.
 */
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    public class DatabaseProperties
    {
        private string command;
        private string connection;
        private string serverCommand;
        private CommandType commandType = Spreadsheet.Connections.CommandType.None;

        public DatabaseProperties()
        {

        }

        internal DatabaseProperties(EmbeddedPackagePart includedPart)
        {
            Parse(includedPart);
        }

        /// <summary>
        /// Expects the reader on the dbPr start tag, and reads the attributes before moving it.
        /// </summary>
        private void Parse(EmbeddedPackagePart includedPart)
        {
            string endTag = "dbPr";

            command = includedPart.xmlReader.GetAttribute("command");
            connection = includedPart.xmlReader.GetAttribute("connection");
            serverCommand = includedPart.xmlReader.GetAttribute("serverCommand");

            string attributeValue = includedPart.xmlReader.GetAttribute("commandType");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                commandType = EnumConverter.StringToCommandType(attributeValue);
            }

            // Advances until </dbPr>. When dbPr is self-closing, it stops on the start tag without
            // reading. Either way the reader is left on a node the caller then passes over.
            while (true)
            {
                if (includedPart.xmlReader.LocalName == endTag && includedPart.xmlReader.NamespaceURI == Util.SpreadsheetML)
                {
                    if (includedPart.xmlReader.NodeType == XmlNodeType.EndElement || includedPart.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                includedPart.xmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is a string or an enum, so this member-wise copy is already a full copy.
        /// </summary>
        public DatabaseProperties Clone()
        {
            DatabaseProperties clone = new DatabaseProperties();
            clone.command = command;
            clone.commandType = commandType;
            clone.connection = connection;
            clone.serverCommand = serverCommand;

            return clone;
        }

        /// <summary>
        /// With all strings null and commandType None, the result is "&lt;dbPr " + "/&gt;" =
        /// "&lt;dbPr /&gt;", exactly the text IsEmpty tests for.
        /// </summary>
        public override string ToString()
        {
            string xml = @"<dbPr ";

            if (connection != null)
            {
                xml += "connection=\"" + Util.EncodeXml(connection) + "\" ";
            }

            if (command != null)
            {
                xml += "command=\"" + Util.EncodeXml(command) + "\" ";
            }

            if (serverCommand != null)
            {
                xml += "serverCommand=\"" + Util.EncodeXml(serverCommand) + "\" ";
            }

            if (commandType != CommandType.None)
            {
                xml += "commandType=\"" + EnumConverter.CommandTypeToString(commandType) + "\" ";
            }

            xml += "/>";

            return xml;
        }

        /// <summary>
        /// This is an exact string comparison. Any non-null field, even an empty string, adds an
        /// attribute and makes the result false.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == @"<dbPr />")
            {
                return true;
            }

            return false;
        }

        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        public CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public string Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public string ServerCommand
        {
            get { return serverCommand; }
            set { serverCommand = value; }
        }
    }
}
