using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a file published to the web in a specific HTML format.
    /// </summary>
    public class WebPublishingObject
    {
        /// <summary>
        /// Must match the element name the reader looks for, or reading will not stop at this
        /// element's end.
        /// </summary>
        private const string XmlName = "webPublishObject";

        private bool autoRepublish = false;
        /// <summary>
        /// -1 means unset; ToString drops the id attribute unless the value is above -1.
        /// </summary>
        private int id = -1;
        private string destinationFile = null;
        private string divID = null;
        private string sourceObject = null;
        private string title = null;

        /// <summary>
        /// Initializes a new instance of the WebPublishingObject class.
        /// </summary>
        public WebPublishingObject()
        {
        }

        /// <summary>
        /// Expects the reader on the webPublishObject start tag; attributes are taken from that
        /// node before the reader moves on.
        /// </summary>
        internal WebPublishingObject(XmlReader reader)
        {
            string htmlFormText = reader.GetAttribute("autoRepublish");
           
            string destinationFileText = reader.GetAttribute("destinationFile");
            string divIDText = reader.GetAttribute("divId");
            string idText = reader.GetAttribute("id");
            string sourceObjectText = reader.GetAttribute("sourceObject");
            string titleText = reader.GetAttribute("title");

            // A missing or empty value keeps the default of false.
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
                    // Throws on text that is not a valid Int32; the exception reaches the caller.
                    id = int.Parse(idText);
                }
            }

            if (sourceObjectText != null)
            {
                sourceObject = sourceObjectText;
            }

            if (titleText != null)
            {
                title = titleText;
            }


            // Moves forward to this element's end tag, or stays on a self-closing element, so that
            // the caller continues after it; any children are skipped.
            while (true)
            {
                if ((reader.LocalName == XmlName)
                    && (reader.NamespaceURI == Namespace.Spreadsheet))
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing element has no end tag, so the start node itself ends the
                    // loop.
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
                
            }
             
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public WebPublishingObject Clone()
        {
            WebPublishingObject webPublishingObject = new WebPublishingObject();
            webPublishingObject.autoRepublish = autoRepublish;
            webPublishingObject.destinationFile = destinationFile;
            webPublishingObject.divID = divID;
            webPublishingObject.id = id;
            webPublishingObject.sourceObject = sourceObject;
            webPublishingObject.title = title;

            return webPublishingObject;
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
        /// Gets or sets the source data ID. This data is a range reference of the published data or the GUID of a Table object.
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
        /// Returns a string that represents the current WebPublishingObject.
        /// </summary>
        /// <returns>A string that represents the current WebPublishingObject.</returns>
        public override string ToString()
        {
            string xmlString = "";

            // Attributes are written only when they differ from their defaults, so a new object
            // serializes to an empty element with just the namespace.
            if (autoRepublish)
            {
                xmlString += " autoRepublish=\"" + ParseUtil.BoolToString(autoRepublish) + "\"";
            }

            if (destinationFile != null)
            {
                xmlString += " destinationFile=\"" + ParseUtil.ToEscapeString(destinationFile) + "\"";
            }

            if (divID != null)
            {
                xmlString += " divId=\"" + ParseUtil.ToEscapeString(divID) + "\"";
            }

            // Zero is a valid id and is written; only negative values are dropped.
            if (id > -1)
            {
                xmlString += " id=\"" + id.ToString() + "\"";
            }

            if (sourceObject != null)
            {
                xmlString += " sourceObject=\"" + ParseUtil.ToEscapeString(sourceObject) + "\"";
            }

            if (title != null)
            {
                xmlString += " title=\"" + ParseUtil.ToEscapeString(title) + "\"";
            }

            return "<" + XmlName + xmlString + " xmlns=\"" + Namespace.Spreadsheet + "\" />";
        }
    }
}
