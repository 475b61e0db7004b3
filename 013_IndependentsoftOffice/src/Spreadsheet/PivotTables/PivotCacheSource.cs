/*
 * Holds the source of a pivot cache: an optional connection index, a source type and an optional
 * worksheet source, read from and written to a cacheSource element. Parse reads the attributes
 * first, while the reader is still on the start element, then walks the children up to the
 * matching end tag. Clone and ToString rely on the defaults Parse leaves in place, -1 and
 * SourceType.None, to mean an attribute was absent.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotCacheSource
    {
        private WorksheetSource worksheetSource;
        /// <summary>
        /// -1 means no connection; any value from 0 up is written out.
        /// </summary>
        private int connectionIndex        = -1;
        /// <summary>
        /// None means no type attribute was read and none is written.
        /// </summary>
        private SourceType type            = SourceType.None;
        
        public PivotCacheSource()
        {

        }

        internal PivotCacheSource(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string end = "cacheSource";

            // Attributes are readable only while the reader is on the cacheSource start element,
            // so they must be taken before the loop moves it.
            string connectionIndex = reader.XmlTextReader.GetAttribute("connectionId");
            string type = reader.XmlTextReader.GetAttribute("type");

            // An absent or empty attribute keeps the default; non-numeric text makes int.Parse
            // throw.
            if (connectionIndex != null && connectionIndex.Length > 0)
            {
                this.connectionIndex = int.Parse(connectionIndex);
            }

            if (type != null && type.Length > 0)
            {
                this.type = StringEnum.GetSourceType(type);
            }

            do
            {
                if(reader.XmlTextReader.IsStartElement())
                {
                    // If several worksheetSource children appear, each one replaces the last and
                    // only the final one is kept.
                    if(reader.XmlTextReader.LocalName == "worksheetSource" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                    {
                        worksheetSource = new WorksheetSource(reader);
                    }
                }
                // A self-closing cacheSource stops here on the first pass and leaves
                // worksheetSource null.
                if (reader.XmlTextReader.LocalName == end && reader.XmlTextReader.NamespaceURI == Namespace.Main &&
                    (reader.XmlTextReader.NodeType == XmlNodeType.EndElement || reader.XmlTextReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlTextReader.Read();
            }
            while (true);
        }

        public PivotCacheSource Clone()
        {
            // Scalars are copied as they are. The worksheet source is cloned so the copy does not
            // share it, and a null one stays null.
            PivotCacheSource cloned = new PivotCacheSource();
            
            cloned.connectionIndex = this.connectionIndex;
            cloned.type = this.type;
            
            if (worksheetSource != null)
            {
                cloned.worksheetSource = this.worksheetSource.Clone();
            }

            return cloned;
        }

        public override string ToString()
        {
            string retVal = "";
            
            string xml = "";

            // Attributes are written with type first, then connectionId; an index of 0 is still
            // written, as connectionId="0".
            if (this.type != SourceType.None)
            {
                xml += " type=\"" + StringEnum.GetSourceType(this.type) + "\"";
            }

            if (this.connectionIndex > -1)
            {
                xml += " connectionId=\"" + this.connectionIndex + "\"";
            }

            // An opening and closing tag pair is written even when there is no worksheet source.
            retVal = "<cacheSource" + xml + ">";

            if (worksheetSource != null)
            {
                retVal += worksheetSource.ToString();
            }

            retVal += "</cacheSource>";


            return retVal;
        }

        public WorksheetSource WorksheetSource
        {
            get
            {
                return worksheetSource;
            }
            set
            {
                worksheetSource = value;
            }
        }

        public int ConnectionIndex
        {
            get
            {
                return connectionIndex;
            }
            set
            {
                connectionIndex = value;
            }
        }

        public SourceType Type
        {
            get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
        }
    }
}
