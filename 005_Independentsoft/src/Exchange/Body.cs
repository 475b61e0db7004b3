using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
	/// Message body property.
	/// </summary>
	public class Body
	{
        private string text;
        private bool isTruncated;
        private BodyType type = BodyType.Text;

        /// <summary>
        /// Initializes a new instance of the Independentsoft.Exchange.Body class.
        /// </summary>
        public Body()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Independentsoft.Exchange.Body class with specified parameters.
        /// </summary>
        /// <param name="text">Text of the item body</param>
        public Body(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Initializes a new instance of the Independentsoft.Exchange.Body class with specified parameters.
        /// </summary>
        /// <param name="type">Content type of the item body</param>
		public Body(BodyType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the Independentsoft.Exchange.Body class with specified parameters.
        /// </summary>
        /// <param name="text">Text of the item body</param>
        /// <param name="type">Content type of the item body</param>
        public Body(string text, BodyType type)
        {
            this.text = text;
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the Independentsoft.Exchange.Body class with specified parameters.
        /// </summary>
        /// <param name="text">Text of the item body</param>
        /// <param name="type">Content type of the item body</param>
        /// <param name="isTruncated">Indicates whether the body has been truncated because the message is larger than the size that the user has specified in the request</param>
        public Body(string text, BodyType type, bool isTruncated)
        {
            this.text = text;
            this.type = type;
            this.isTruncated = isTruncated;
        }

        internal Body(XmlTextReader reader)
        {
            LoadFromXml(reader, "Body");
        }

        internal Body(XmlTextReader reader, string nodeName)
        {
            LoadFromXml(reader, nodeName);
        }

        /// <summary>
        /// Attributes must be read before ReadString, because ReadString moves the reader off the
        /// start element and GetAttribute would then no longer see them.
        /// </summary>
        private void LoadFromXml(XmlTextReader reader, string nodeName)
        {
            string typeString = reader.GetAttribute("BodyType");
            string isTruncatedString = reader.GetAttribute("IsTruncated");

            if (typeString != null && typeString.Length > 0)
            {
                type = BodyTypeHelper.Parse(typeString);
            }

            if (isTruncatedString != null && isTruncatedString.Length > 0)
            {
                // Only "True" or "False", in any letter case, are accepted; other text throws
                // FormatException. A missing or empty attribute leaves the flag false.
                isTruncated = Boolean.Parse(isTruncatedString);
            }

            // For an empty element this returns an empty string, so Text is never null after
            // loading.
            text = reader.ReadString();

            // Advances until the reader stands on the closing or empty element named by nodeName
            // in the types namespace. The same loader is used for bodies under other element
            // names, such as a body element with its own name.
            while (true)
            {
                if (reader.LocalName == nodeName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
        
        /// <summary>
        /// Builds the body as a NewBodyContent element for meeting responses. The format matches
        /// the calendar item form except for the element name.
        /// </summary>
        internal string ToMeetingResponseItemString()
        {
            string returnValue = "";

            returnValue += "<t:NewBodyContent";

            // Uses the enum member name as written, for example BodyType.Text gives
            // BodyType="Text".
            returnValue += " BodyType=\"" + type.ToString() + "\"";

            // The attribute is written only when true. A false value is left out, so the server
            // sees the element without IsTruncated.
            if (isTruncated)
            {
                returnValue += " IsTruncated=\"" + Global.ToString(isTruncated) + "\"";
            }

            returnValue += ">";
            // The text goes through the appointment escaping helper before being placed between
            // the tags.
            returnValue += Global.StringToAppointmentXml(text);
            returnValue += "</t:NewBodyContent>";

            return returnValue;
        }

        /// <summary>
        /// Same output as the meeting response form but wrapped in a t:Body element, for use inside
        /// calendar items.
        /// </summary>
        internal string ToCalendarItemString()
        {
            string returnValue = "";

            returnValue += "<t:Body";

            returnValue += " BodyType=\"" + type.ToString() + "\"";

            if (isTruncated)
            {
                returnValue += " IsTruncated=\"" + Global.ToString(isTruncated) + "\"";
            }
            
            returnValue += ">";
            returnValue += Global.StringToAppointmentXml(text);
            returnValue += "</t:Body>";

            return returnValue;
        }

        /// <summary>
        /// Returns the body as an XML element string.
        /// </summary>
        public override string ToString()
        {
            // Yields the NewBodyContent form, not the t:Body form.
            return ToMeetingResponseItemString();
        }

        /// <summary>
        /// Text of the item body.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Content type of the item body.
        /// </summary>
        public BodyType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Indicates whether the body has been truncated because the message is larger than the size that the user has specified in the request.
        /// </summary>
        public bool IsTruncated
        {
            get { return isTruncated; }
            set { isTruncated = value; }
        }
    }
}   
