/*
 * Models a meeting attendee as a mailbox plus a response type and last response time, and converts
 * between it and the t:Attendee XML element. The reader constructor walks the element, hands the
 * Mailbox child to Mailbox's own parser, and reads ResponseType and LastResponseTime as text.
 * ToXml writes back only the mailbox and response type, so LastResponseTime is set only by parsing
 * and is read-only to callers.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class Attendee
	{
        private Mailbox      mailbox;
        /// <summary>
        /// None means not set; ToXml omits the ResponseType element in that case.
        /// </summary>
        private ResponseType responseType = ResponseType.None;
        /// <summary>
        /// Stays at default(DateTime), which is DateTime.MinValue, unless a LastResponseTime
        /// element was parsed.
        /// </summary>
        private DateTime     lastResponseTime;

        public Attendee()
        { 
        }

        public Attendee(Mailbox mailbox)
        {
            this.mailbox = mailbox;
        }

        /// <summary>
        /// The string constructors build the Mailbox from the address and, where given, the display
        /// name.
        /// </summary>
        public Attendee(string emailAddress)
        {
            this.mailbox = new Mailbox(emailAddress);
        }

        public Attendee(string emailAddress, string name)
        {
            this.mailbox = new Mailbox(emailAddress, name);
        }

        public Attendee(Mailbox mailbox, ResponseType responseType)
        {
            this.mailbox = mailbox;
            this.responseType = responseType;
        }

        public Attendee(string emailAddress, ResponseType responseType)
        {
            this.mailbox = new Mailbox(emailAddress);
            this.responseType = responseType;
        }

        public Attendee(string emailAddress, string name, ResponseType responseType)
        {
            this.mailbox = new Mailbox(emailAddress, name);
            this.responseType = responseType;
        }

        internal Attendee(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Precondition: the reader is on the Attendee start element. Each pass checks the current
        /// node, then advances one node. The loop ends on the Attendee end tag, or at once for a
        /// self-closing Attendee.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && (reader.LocalName == "Mailbox") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    mailbox = new Mailbox(reader);
                }
                else if (reader.IsStartElement() && (reader.LocalName == "ResponseType") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    // ReadString collects the element's text. An empty value leaves responseType
                    // at None rather than being passed to the enum parser.
                    string responseTypeString = reader.ReadString();

                    if (responseTypeString != null && responseTypeString.Length > 0)
                    {
                        responseType = EnumParser.ParseResponseType(responseTypeString);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == "LastResponseTime") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    // Unlike ResponseType, this text is passed to DateTimeParser even when it is
                    // empty.
                    string lastResponseTimeString = reader.ReadString();
                    lastResponseTime = DateTimeParser.Parse(lastResponseTimeString);
                }

                if ((reader.LocalName == "Attendee") && (reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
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

        internal string ToXml()
        {
            string result = "<t:Attendee>";

            if (mailbox != null)
            {
                result += mailbox.ToXml("Mailbox");                
            }            

            if (responseType != ResponseType.None)
            {
                result += "<t:ResponseType>" + EnumValue.GetResponseType(responseType) + "</t:ResponseType>";
            }

            result += "</t:Attendee>";

            return result;
        }

        /// <summary>
        /// Returns the XML form only when a mailbox is set; an attendee with just a response type
        /// still prints its type name.
        /// </summary>
        public override string ToString()
        {
            if (mailbox != null)
            {
                return ToXml();
            }
            else
            {
                return base.ToString();
            }
        }

        public Mailbox Mailbox
        {
            get { return mailbox; }
            set { mailbox = value; }
        }

        public ResponseType ResponseType
        {
            get { return responseType; }
            set { responseType = value; }
        }

        public DateTime LastResponseTime
        {
            get { return lastResponseTime; }
        }
	}
}
