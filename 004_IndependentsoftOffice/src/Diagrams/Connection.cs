using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents the connection between two shapes in a data model.
    /// </summary>
    public class Connection
    {
        private string destinationID;
        /// <summary>
        /// -1 marks destOrd as unset, so ToString leaves it out.
        /// </summary>
        private long destinationPosition = -1;
        private string modelID;
        private string parentTransitionID;
        private string presentationID;
        private string siblingTransitionID;
        private string sourceID;
        /// <summary>
        /// -1 marks srcOrd as unset, so ToString leaves it out.
        /// </summary>
        private long sourcePosition = -1;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// None marks an absent type, and ToString then leaves the type attribute out.
        /// </summary>
        private ConnectionType connectionType = ConnectionType.None;

        /// <summary>
        /// Initializes a new instance of the Connection class.
        /// </summary>
        public Connection()
        {
        }

        internal Connection(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the cxn attributes. The only child element it keeps is an extLst in the diagram
        /// namespace.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string CONNECTION_ELEMENT = "cxn";

            destinationID = reader.XmlReader.GetAttribute("destId");
            modelID = reader.XmlReader.GetAttribute("modelId");
            parentTransitionID = reader.XmlReader.GetAttribute("parTransId");
            presentationID = reader.XmlReader.GetAttribute("presId");
            siblingTransitionID = reader.XmlReader.GetAttribute("sibTransId");
            sourceID = reader.XmlReader.GetAttribute("srcId");

            string destinationPositionString = reader.XmlReader.GetAttribute("destOrd");
            string sourcePositionString = reader.XmlReader.GetAttribute("srcOrd");
            string typeString = reader.XmlReader.GetAttribute("type");

            // A missing or empty destOrd or srcOrd keeps -1. Anything else must parse as a long,
            // or long.Parse throws.
            if (destinationPositionString != null && destinationPositionString.Length > 0)
            {
                destinationPosition = long.Parse(destinationPositionString);
            }

            if (sourcePositionString != null && sourcePositionString.Length > 0)
            {
                sourcePosition = long.Parse(sourcePositionString);
            }

            // An empty type string is treated as absent and keeps None.
            if (typeString != null && typeString.Length > 0)
            {
                connectionType = DiagramsEnumUtil.ParseConnectionType(typeString);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Stops on the cxn end tag or on a self-closing cxn. The reader stays there for
                // the caller.
                if (reader.XmlReader.LocalName == CONNECTION_ELEMENT && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Connection that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Connection that is a copy of this instance.</returns>
        public Connection Clone()
        {
            Connection connection = new Connection();
            connection.destinationID = destinationID;
            connection.destinationPosition = destinationPosition;
            connection.modelID = modelID;
            connection.parentTransitionID = parentTransitionID;
            connection.presentationID = presentationID;
            connection.siblingTransitionID = siblingTransitionID;
            connection.sourceID = sourceID;
            connection.sourcePosition = sourcePosition;
            connection.connectionType = connectionType;

            // The extension list is cloned when present; every other field is a string, long or
            // enum value.
            if (this.extensionList != null)
            {
                connection.extensionList = extensionList.Clone();
            }

            return connection;
        }

        public override string ToString()
        {
            string text = "";

            string attributes = "";

            // Attribute output order is modelId, type, srcId, destId, srcOrd, destOrd, parTransId,
            // sibTransId, presId. Null or unset values are skipped.
            if (modelID != null)
            {
                attributes += " modelId=\"" + Util.EncodeEscapeCharacters(modelID) + "\"";
            }

            if (connectionType != ConnectionType.None)
            {
                attributes += " type=\"" + DiagramsEnumUtil.ParseConnectionType(connectionType) + "\"";
            }

            if (sourceID != null)
            {
                attributes += " srcId=\"" + Util.EncodeEscapeCharacters(sourceID) + "\"";
            }

            if (destinationID != null)
            {
                attributes += " destId=\"" + Util.EncodeEscapeCharacters(destinationID) + "\"";
            }

            // Zero is written as srcOrd="0"; only negative values are left out.
            if (sourcePosition > -1)
            {
                attributes += " srcOrd=\"" + sourcePosition.ToString() + "\"";
            }

            if (destinationPosition > -1)
            {
                attributes += " destOrd=\"" + destinationPosition.ToString() + "\"";
            }

            if (parentTransitionID != null)
            {
                attributes += " parTransId=\"" + Util.EncodeEscapeCharacters(parentTransitionID) + "\"";
            }

            if (siblingTransitionID != null)
            {
                attributes += " sibTransId=\"" + Util.EncodeEscapeCharacters(siblingTransitionID) + "\"";
            }

            if (presentationID != null)
            {
                attributes += " presId=\"" + Util.EncodeEscapeCharacters(presentationID) + "\"";
            }

            // The extension list is written as dgm:extLst inside a full element pair. Without it
            // the connection is self-closing.
            if (extensionList != null)
            {
                text = "<dgm:cxn" + attributes + ">" + extensionList.ToXml("dgm:extLst") + "</dgm:cxn>";
            }
            else
            {
                text = "<dgm:cxn" + attributes + "/>";
            }

            return text;
        }

        /// <summary>
        /// Gets or sets the identifier of the data node in the data model for which this connection is defining a destination relationship.
        /// </summary>
        public string DestinationID
        {
            get
            {
                return destinationID;
            }
            set
            {
                destinationID = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination direct position for this connection in the diagram.
        /// </summary>
        public long DestinationPosition
        {
            get
            {
                return destinationPosition;
            }
            set
            {
                destinationPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the connection shape.
        /// </summary>
        public string ModelID
        {
            get
            {
                return modelID;
            }
            set
            {
                modelID = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the parent transition shape that is assigned to the sibling shape.
        /// </summary>
        public string ParentTransitionID
        {
            get
            {
                return parentTransitionID;
            }
            set
            {
                parentTransitionID = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the layout node which created or defined this shape.
        /// </summary>
        public string PresentationID
        {
            get
            {
                return presentationID;
            }
            set
            {
                presentationID = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier of the child transition shape that is assigned to the node.
        /// </summary> 
        public string SiblingTransitionID
        {
            get
            {
                return siblingTransitionID;
            }
            set
            {
                siblingTransitionID = value;
            }
        }

        /// <summary>
        /// Gets or sets the identifier of the data node in the data model for which this connection is defining a source relationship.
        /// </summary> 
        public string SourceID
        {
            get
            {
                return sourceID;
            }
            set
            {
                sourceID = value;
            }
        }

        /// <summary>
        /// Gets or sets the source direct position for this connection in the diagram.
        /// </summary>
        public long SourcePosition
        {
            get
            {
                return sourcePosition;
            }
            set
            {
                sourcePosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of connection between the target and source shapes.
        /// </summary>
        public ConnectionType ConnectionType
        {
            get
            {
                return connectionType;
            }
            set
            {
                connectionType = value;
            }
        }
    }
}
