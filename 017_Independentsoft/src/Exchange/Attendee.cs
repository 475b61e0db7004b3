using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an attendee.
    /// </summary>
    public class Attendee
    {
        private Mailbox mailbox;
        private ResponseType responseType=ResponseType.None;
        private DateTime lastResponseTime;

        /// <summary>
        /// Constructs an attendee.
        /// </summary>
        public Attendee()
        {
        }

        /// <summary>
        /// Constructs an attendee.
        /// </summary>
        /// <param name="mailbox">Mailbox information</param>
        public Attendee(Mailbox mailbox)
        {
            this.mailbox = mailbox;
        }

        /// <summary>
        /// Constructs an attendee.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
        public Attendee(string emailAddress) : this(new Mailbox(emailAddress))
        {
        }

        /// <summary>
        /// Constructs an attendee.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
        /// <param name="name">Name</param>
        public Attendee(string emailAddress, string name) : this(new Mailbox(emailAddress, name))
        {
        }

        /// <summary>
        /// Constructs an attendee.
        /// </summary>
        /// <param name="mailbox">Mailbox information</param>
        /// <param name="responseType">Available response types are: Accept |
        /// Tentative | Decline | NoResponseReceived | Organizer | Unknown</param>
        public Attendee(Mailbox mailbox, ResponseType responseType)
        {
            this.mailbox = mailbox;
		    this.responseType = responseType;
	    }
	
	    /// <summary>
	    /// Constructs an attendee.
	    /// </summary>
	    /// <param name="emailAddress">Email address</param>
	    /// <param name="responseType">Available response types are: Accept | Tentative | Decline | 
	    /// NoResponseReceived | Organizer | Unknown</param> 
	    public Attendee(string emailAddress, ResponseType responseType) : this(new Mailbox(emailAddress), responseType)
        {
	    }

        /// <summary>
        /// Constructs an attendee.
        /// </summary>
        /// <param name="emailAddress">Email address</param>
        /// <param name="name">Name</param>
        /// <param name="responseType">Available response types are: Accept | Tentative | Decline | 
        /// NoResponseReceived | Organizer | Unknown</param>
        public Attendee(string emailAddress, string name, ResponseType responseType) : this(new Mailbox(emailAddress, name), responseType)
        {
        }

        /// <summary>
        /// Reads the attendee starting at the reader's current node and leaves the reader on the
        /// closing or empty Attendee element.
        /// </summary>
        internal Attendee(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Advances one node per pass until the end of this Attendee, so child elements in any
            // order are picked up.
            while(true)
            {
                if(reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    mailbox = new Mailbox(reader);
                }
                else if(reader.IsStartElement() && reader.LocalName == "ResponseType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty ResponseType element reads as an empty string, which keeps the
                    // default None instead of being parsed.
                    string val = reader.ReadString();;

                    if (val != null)
                    {
                        if(val.Length > 0)
                        {
                            responseType = global::EnumStrings.ParseResponseType(val);
                        }
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "LastResponseTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();
                    // LastResponseTime has no public setter, so this parse is the only way the
                    // value is filled in; otherwise it stays DateTime.MinValue.
                    lastResponseTime = Util.ParseDateTime(val);
                }

                // Ending on an empty Attendee element as well as on the end tag keeps a
                // self-closing element from making the loop read past it into the next element.
                if(reader.LocalName == "Attendee" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
		        {
                    if(reader.NodeType == XmlNodeType.EndElement)
                    {
			            break;
                    }
		            else if(reader.IsEmptyElement)
		            {
			            break;
		            }
		        }
			
		        // Read comes after the checks, so the first pass examines the node the reader was
		        // already on when called.
		        reader.Read();
	        }
        }

        /// <summary>
        /// Builds the element with the "t:" prefix, so the surrounding request must declare that
        /// prefix. LastResponseTime is never written.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:Attendee>";

            if(mailbox != null)
            {
                xml += mailbox.ToXml("t:Mailbox");
            }

            // None means no reply was set, so the element is left out rather than sent with an
            // empty value.
            if(responseType != ResponseType.None)
            {
                xml += "<t:ResponseType>" + global::EnumStrings.ResponseTypeToString(responseType) + "</t:ResponseType>";
            }
            
            xml += "</t:Attendee>";

            return xml;
        }

        /// <summary>
        /// Without a mailbox this falls back to the type name instead of producing a bare Attendee
        /// element.
        /// </summary>
        public override string ToString()
        {
            if(mailbox != null)
            {
                return ToXml();
            }

            return base.ToString ();
        }

        /// <summary>
        /// Gets or sets a mailbox information.
        /// </summary>
        public Mailbox Mailbox
        {
            get{return mailbox;}
            set{mailbox = value;}
        }

        /// <summary>
        /// Gets or sets type of response.
        /// </summary>
        public ResponseType ResponseType
        {
            get{return this.responseType;}
            set{this.responseType=value;}
        }

        /// <summary>
        /// Gets date time of last response.
        /// </summary>
        public DateTime LastResponseTime
        {
            get{return lastResponseTime;}
        }
    }
}
