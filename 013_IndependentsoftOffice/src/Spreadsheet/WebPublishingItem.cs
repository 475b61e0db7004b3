using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the properties of the source object as well as settings and information about HTML output.
    /// </summary>
    public class WebPublishingItem
    {
        /// <summary>
        /// Element name used both to find the end of this element while reading and as the tag
        /// written by ToString; the two must stay equal or the reader will not stop at its own end
        /// tag.
        /// </summary>
        private const string XmlName = "webPublishItem";

        private bool autoRepublish = false;
        /// <summary>
        /// -1 marks an id that was never set; ToString writes the id attribute only when the value
        /// is above -1, so 0 is written but -1 is dropped.
        /// </summary>
        private int id = -1;
        private WebSourceType sourceType = WebSourceType.None;
        private string destinationFile = null;
        private string divID = null;
        private string sourceObject = null;
        private string sourceID = null;
        private string title = null;

        /// <summary>
        /// Initializes a new instance of the WebPublishingItem class.
        /// </summary>
        public WebPublishingItem()
        {
        }

        /// <summary>
        /// The reader must be positioned on the webPublishItem start tag when called, because
        /// attributes are read from the current node before the reader moves.
        /// </summary>
        internal WebPublishingItem(XmlReader reader)
        {
            string htmlFormText = reader.GetAttribute("autoRepublish");

            string destinationFileText = reader.GetAttribute("destinationFile");
            string divIDText = reader.GetAttribute("divId");
            string idText = reader.GetAttribute("id");
            string sourceObjectText = reader.GetAttribute("sourceObject");
            string sourceIDText = reader.GetAttribute("sourceRef");
            string sourceTypeText = reader.GetAttribute("sourceType");
            string titleText = reader.GetAttribute("title");

            // A missing or empty attribute leaves the default of false, so an empty string never
            // reaches StringToBool.
            if (htmlFormText != null)
            {
                if (htmlFormText.Length > 0)
                {
                    autoRepublish = ParseUtil.StringToBool(htmlFormText);
                }
            }

            if (destinationFileText != null)
            {
                destinationFile = destinationFileText;
            }

            if (divIDText != null)
            {
                divID = divIDText;
            }

            if (idText != null)
            {
                if (idText.Length > 0)
                {
                    // int.Parse throws on non-numeric text or on a value outside the Int32 range,
                    // and that exception is not caught here.
                    id = int.Parse(idText);
                }
            }

            if (sourceObjectText != null)
            {
                sourceObject = sourceObjectText;
            }

            // An empty sourceRef is kept as null, unlike divId or title, where an empty string is
            // stored as given.
            if (sourceIDText != null)
            {
                if (sourceIDText.Length > 0)
                {
                    sourceID = sourceIDText;
                }
            }

            if (sourceTypeText != null)
            {
                if (sourceTypeText.Length > 0)
                {
                    // An empty sourceType keeps WebSourceType.None, which ToString then omits.
                    sourceType = ParseUtil.StringToWebSourceType(sourceTypeText);
                }
            }

            if (titleText != null)
            {
                title = titleText;
            }


            // Advances until the reader sits on this element's end tag, or on the element itself
            // when it is self-closing, so the caller resumes after it; child elements are skipped
            // without being read.
            while (true)
            {
                // Checking both name and namespace keeps a same-named element in another namespace
                // from ending the loop early.
                if ((reader.LocalName == XmlName)
                    && (reader.NamespaceURI == Namespace.Spreadsheet))
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // For a self-closing element no end tag follows, so the loop must stop on the
                    // start node itself.
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // If the input ends before a matching node, Read returns false and the loop keeps
                // going without advancing.
                reader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public WebPublishingItem Clone()
        {
            WebPublishingItem webPublishingItem = new WebPublishingItem();
            webPublishingItem.autoRepublish = autoRepublish;
            webPublishingItem.destinationFile = destinationFile;
            webPublishingItem.divID = divID;
            webPublishingItem.id = id;
            webPublishingItem.sourceID = sourceID;
            webPublishingItem.sourceObject = sourceObject;
            webPublishingItem.sourceType = sourceType;
            webPublishingItem.title = title;

            return webPublishingItem;
        }

        /// <summary>
        /// Gets or sets whether automatically republish an item every time the workbook is saved.
        /// </summary>
        public bool AutoRepublish
        {
            get
            {
                return autoRepublish;
            }
            set
            {
                autoRepublish = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination location for the HTML file.
        /// </summary>
        public string DestinationFile
        {
            get
            {
                return destinationFile;
            }
            set
            {
                destinationFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID of the HTML div tag that contains the published data.
        /// </summary>
        public string DivID
        {
            get
            {
                return divID;
            }
            set
            {
                divID = value;
            }
        }

        /// <summary>
        /// Gets or sets ID of each object being published.
        /// </summary>
        public int ID
        {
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
        /// Gets or sets the source data ID. This data is range object. 
        /// <para>When publishing a range object, this string is the range reference of the published data.</para>
        /// <para>When publishing a table object, this string is the GUID of the published data.</para>
        /// <para>Each PublishObject object is assigned an automatically generated SourceObject value when a user chooses to publish a table object.</para>
        /// </summary>
        public string SourceObject
        {
            get
            {
                return sourceObject;
            }
            set
            {
                sourceObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the source ID. When publishing a whole sheet, this value is the sheetId; otherwise, it is null.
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
        /// Gets or sets the type of the item being published (range of cells, table, or whole sheet).
        /// </summary>
        public WebSourceType SourceType
        {
            get
            {
                return sourceType;
            }
            set
            {
                sourceType = value;
            }
        }

        /// <summary>
        /// Gets or sets the title to the display on the table in the HTML file.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }


        /// <summary>
        /// Returns a string that represents the current WebPublishingItem.
        /// </summary>
        /// <returns>A string that represents the current WebPublishingItem.</returns>
        public override string ToString()
        {
            string xmlString = "";

            // A negative id is treated as unset and left out of the output.
            if (id > -1)
            {
                xmlString += " id=\"" + id.ToString() + "\"";
            }

            if (divID != null)
            {
                // Text values are escaped so quotes or angle brackets in them cannot break the
                // attribute markup.
                xmlString += " divId=\"" + ParseUtil.ToEscapeString(divID) + "\"";
            }

            if (sourceType != WebSourceType.None)
            {
                xmlString += " sourceType=\"" + ParseUtil.WebSourceTypeToString(sourceType) + "\"";
            }

            if (sourceID != null)
            {
                xmlString += " sourceRef=\"" + ParseUtil.ToEscapeString(sourceID) + "\"";
            }

            if (sourceObject != null)
            {
                xmlString += " sourceObject=\"" + ParseUtil.ToEscapeString(sourceObject) + "\"";
            }

            if (destinationFile != null)
            {
                xmlString += " destinationFile=\"" + ParseUtil.ToEscapeString(destinationFile) + "\"";
            }

            if (title != null)
            {
                xmlString += " title=\"" + ParseUtil.ToEscapeString(title) + "\"";
            }

            // False is the default, so it is never written; only true produces the attribute.
            if (autoRepublish)
            {
                xmlString += " autoRepublish=\"" + ParseUtil.BoolToString(autoRepublish) + "\"";
            }

            return "<" + XmlName + xmlString + " xmlns=\"" + Namespace.Spreadsheet + "\" />";
        }
    }
}
