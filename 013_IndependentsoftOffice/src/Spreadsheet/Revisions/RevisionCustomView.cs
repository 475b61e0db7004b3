using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Tables;
using Independentsoft.Office.Serialization;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents the custom view storage for the revision log.
    /// </summary> 
    public class RevisionCustomView
    {
        /// <summary>
        /// Gets or sets the action taken by this revision.
        /// </summary>
        public RevisionAction Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Gets or sets the globally unique ID for this custom view object.
        /// </summary> 
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        private string guid;
        /// <summary>
        /// None stands for "no action". ToString leaves the action attribute out in that case, and
        /// Parse leaves this default in place when the attribute is missing or empty.
        /// </summary>
        private RevisionAction action = RevisionAction.None;

        /// <summary>
        /// Initializes a new instance of the RevisionCustomView class.
        /// </summary>
        public RevisionCustomView()
        {

        }
        
        /// <summary>
        /// The reader must be positioned on the customView start element. On return it sits on the
        /// end tag, or on the self-closing element itself.
        /// </summary>
        internal RevisionCustomView(OpenXmlReader reader)
        {            
            Parse(reader);
        }

        private void Parse(OpenXmlReader reader)
        {           
            string rangeName = "customView";

            // The guid and action attributes are read while the reader is still on the start tag,
            // before the loop moves it.
            if (reader.XmlReader.HasAttributes)
            {
                guid = reader.XmlReader.GetAttribute("guid");
                string actionString = reader.XmlReader.GetAttribute("action");

                if (actionString != null && actionString.Length > 0)
                {
                    action = Utils.ParseRevisionAction(actionString);
                }
            }

            // No child content is kept. The loop only moves the reader to the end of this element,
            // so the caller carries on after it.
            while (true)
            {
                if (reader.XmlReader.LocalName == rangeName && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Create a new copy of this instance.
        /// </summary>
        /// <returns>A new copy of this instance.</returns>
        public RevisionCustomView Clone()
        {
            // Both fields are a string and an enum, so copying them by assignment already makes
            // the copy independent.
            RevisionCustomView copy = new RevisionCustomView();
            copy.action = action;
            copy.guid = guid;            

            return copy;
        }

        /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>String representation of object.</returns>                
        public override string ToString()
        {
            // The guid is escaped because it is free text. The action comes from the enum through
            // Utils.ToString and is not escaped.
            string attributes = "";

            if (guid != null)
            {
                attributes = attributes + " guid=\"" + Utils.EscapeXml(guid) + "\"";
            }

            if (action != RevisionAction.None)
            {
                attributes = attributes + " action=\"" + Utils.ToString(action) + "\"";
            }

            // Always written as a self-closing element, since no child content is stored.
            return "<customView" + attributes + "/>";
        }
    }
}
