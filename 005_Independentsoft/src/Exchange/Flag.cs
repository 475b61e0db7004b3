/*
 * Reads and writes the follow-up flag of an e-mail: a status plus optional start, due and complete
 * dates. An internal constructor fills the fields from an XmlTextReader positioned on a Flag
 * element, and ToXml turns the fields back into a "t:"-prefixed fragment. ToString returns that
 * same fragment. Unset values are omitted from the output.
 */
using System;
using System.Net.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Flag element describes the status of an e-mail.
    /// </summary>
    public class Flag
    {
        /// <summary>
        /// Written only when it differs from FlagStatus.None.
        /// </summary>
        private FlagStatus status;
        /// <summary>
        /// The three dates rely on DateTime.MinValue, the default for a new instance, to mean "not
        /// set"; ToXml writes a date only when it is later than MinValue.
        /// </summary>
        private DateTime startDate;
        private DateTime dueDate;
        private DateTime completeDate;

        /// <summary>
        /// Initializes a new instance of the Flag class.
        /// </summary>
        public Flag()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Flag class.
        /// </summary>
        /// <param name="status">The status of an e-mail.</param>
        public Flag(FlagStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// Expects the reader on the Flag start element; Parse leaves it on the matching end tag,
        /// or on the Flag element itself if it is empty.
        /// </summary>
        internal Flag(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while(true)
            {
                if(reader.IsStartElement() && (reader.LocalName == "FlagStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string value = reader.ReadString();

                    // An empty FlagStatus element leaves the status at its previous value. The
                    // three dates, by contrast, are passed to DateTimeFormatter.Parse whatever
                    // text they hold.
                    if(value != null && value.Length > 0)
                    {
                        status = FlagStatusEnum.Parse(value);
                    }
                }
                else if(reader.IsStartElement() && (reader.LocalName == "StartDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string startDateString = reader.ReadString();
                    startDate = DateTimeFormatter.Parse(startDateString);
                }
                else if(reader.IsStartElement() && (reader.LocalName == "DueDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string dueDateString = reader.ReadString();
                    dueDate = DateTimeFormatter.Parse(dueDateString);
                }
                else if(reader.IsStartElement() && (reader.LocalName == "CompleteDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string completeDateString = reader.ReadString();
                    completeDate = DateTimeFormatter.Parse(completeDateString);
                }

                // Checked after the child handlers, so a self-closing Flag element ends the loop
                // on its first pass without reading any further.
                if(reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Children with other names are stepped over here, node by node, without being
                // read.
                reader.Read();
            }
        }

        /// <summary>
        /// The "t:" prefix is not declared here, so the fragment must be embedded in a request that
        /// binds "t" to the types namespace.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:Flag>";

            if (status != FlagStatus.None)
            {
                xml += "<t:FlagStatus>" + FlagStatusEnum.ToString(status) + "</t:FlagStatus>";
            }

            // CompareTo greater than zero means the date is after MinValue, that is, it has been
            // set.
            if (startDate.CompareTo(DateTime.MinValue) > 0)
            {
                // Converts to UTC, then formats with a literal Z suffix and the invariant culture.
                // Fractional seconds are dropped, so a round trip keeps only whole seconds.
                xml += "<t:StartDate>" + startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:StartDate>";
            }

            if (dueDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml += "<t:DueDate>" + dueDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:DueDate>";
            }

            if (completeDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml += "<t:CompleteDate>" + completeDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:CompleteDate>";
            }

            xml += "</t:Flag>";

            return xml;
        }

        /// <summary>
        /// Returns the string representation of the flag.
        /// </summary>
        public override string ToString()
        {
            // Gives the same XML fragment that requests embed, not a readable summary.
            return ToXml();
        }

        /// <summary>
        /// The status of an e-mail.
        /// </summary>
        public FlagStatus Status
        {
            get{return status;}
            set{status = value;}
        }
        
        /// <summary>
        /// The date and time an e-mail should be started.
        /// </summary>
        public DateTime StartDate
        {
            get{return startDate;}
            set{startDate = value;}
        }

        /// <summary>
        /// The date and time an e-mail is due.
        /// </summary>
        public DateTime DueDate
        {
            get{return dueDate;}
            set{dueDate = value;}
        }

        /// <summary>
        /// The date and time for when an e-mail was completed.
        /// </summary>
        public DateTime CompleteDate
        {
            get{return completeDate;}
            set{completeDate = value;}
        }
    }
}
