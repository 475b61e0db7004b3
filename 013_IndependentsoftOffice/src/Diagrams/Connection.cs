/*
 * Represents one dgm:cxn connection of a diagram data model. It holds ID strings for a source and
 * a destination, their ordinal positions, the related parent-transition, sibling-transition and
 * presentation IDs, and a connection type. Parsing reads every attribute in one pass from the
 * start tag, then moves the reader past the element without storing any children. Clone copies
 * every field. ToString writes only the attributes that hold a value, as a self-closing tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class Connection
    {
        private string destinationID;
        /// <summary>
        /// -1 means no destOrd was given. ToString writes any value from 0 upward.
        /// </summary>
        private long destinationPosition = -1;
        private string modelID;
        private string parentTransitionID;
        private string presentationID;
        private string siblingTransitionID;
        private string sourceID;
        /// <summary>
        /// Same -1 sentinel as destinationPosition, for srcOrd.
        /// </summary>
        private long sourcePosition = -1;
        /// <summary>
        /// None marks an absent type attribute and keeps type out of the output.
        /// </summary>
        private ConnectionType connectionType = ConnectionType.None;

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

        public Connection()
        {

        }

        internal Connection(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string element = "cxn";

            // ID attributes are kept as raw strings. Each is null when its attribute is missing,
            // and a null ID is left out of ToString's output.
            destinationID = reader.GetAttribute("destId");
            modelID = reader.GetAttribute("modelId");
            parentTransitionID = reader.GetAttribute("parTransId");
            presentationID = reader.GetAttribute("presId");
            siblingTransitionID = reader.GetAttribute("sibTransId");
            sourceID = reader.GetAttribute("srcId");

            string tempDestinationPosition = reader.GetAttribute("destOrd");
            string tempSourcePosition = reader.GetAttribute("srcOrd");
            string tempConnectionType = reader.GetAttribute("type");

            // Positions go through Int64.Parse, so text that is not a whole number within the long
            // range throws. Missing or empty text keeps -1.
            if (tempDestinationPosition != null && tempDestinationPosition.Length > 0)
            {
                destinationPosition = Int64.Parse(tempDestinationPosition);
            }

            if (tempSourcePosition != null && tempSourcePosition.Length > 0)
            {
                sourcePosition = Int64.Parse(tempSourcePosition);
            }

            if (tempConnectionType != null && tempConnectionType.Length > 0)
            {
                // EnumParser16 maps the type text to a ConnectionType. An absent or empty
                // attribute keeps None.
                connectionType = EnumParser16.ParseConnectionType(tempConnectionType);
            }

            // No children are stored, so this loop only moves the reader to the element's end. A
            // self-closing tag stops it on the first pass; otherwise it reads until the matching
            // cxn end tag or the end of input.
            while (reader.NodeType != XmlNodeType.None)
            {
                if (reader.LocalName == element && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public Connection Clone()
        {
            // Every field is a string, a long or an enum, so assigning each one gives a copy that
            // shares nothing mutable with this object.
            Connection intraConnection = new Connection();

            intraConnection.destinationID = destinationID;
            intraConnection.destinationPosition = destinationPosition;
            intraConnection.modelID = modelID;
            intraConnection.parentTransitionID = parentTransitionID;
            intraConnection.presentationID = presentationID;
            intraConnection.siblingTransitionID = siblingTransitionID;
            intraConnection.sourceID = sourceID;
            intraConnection.sourcePosition = sourcePosition;
            intraConnection.connectionType = connectionType;

            return intraConnection;
        }

        public override string ToString()
        {
            // Attributes are appended only when set, in this order: modelId, type, srcId, destId,
            // srcOrd, destOrd, parTransId, sibTransId, presId. String IDs pass through
            // StringHelper.EncodeToXml.
            string value = "";

            if (modelID != null)
            {
                value += " modelId=\"" + StringHelper.EncodeToXml(modelID) + "\"";
            }

            if (connectionType != ConnectionType.None)
            {
                value += " type=\"" + EnumParser16.ToString(connectionType) + "\"";
            }

            if (sourceID != null)
            {
                value += " srcId=\"" + StringHelper.EncodeToXml(sourceID) + "\"";
            }

            if (destinationID != null)
            {
                value += " destId=\"" + StringHelper.EncodeToXml(destinationID) + "\"";
            }

            // The check is against the -1 sentinel, so 0 counts as set. For example,
            // sourcePosition 0 writes srcOrd="0", while -1 writes nothing.
            if (sourcePosition > -1)
            {
                value += " srcOrd=\"" + sourcePosition.ToString() + "\"";
            }

            if (destinationPosition > -1)
            {
                value += " destOrd=\"" + destinationPosition.ToString() + "\"";
            }

            if (parentTransitionID != null)
            {
                value += " parTransId=\"" + StringHelper.EncodeToXml(parentTransitionID) + "\"";
            }

            if (siblingTransitionID != null)
            {
                value += " sibTransId=\"" + StringHelper.EncodeToXml(siblingTransitionID) + "\"";
            }
            
            if (presentationID != null)
            {
                value += " presId=\"" + StringHelper.EncodeToXml(presentationID) + "\"";
            }

            // The connection is always written as a self-closing tag, because it carries no child
            // content.
            return "<dgm:cxn" + value + " />";
        }
    }
}
