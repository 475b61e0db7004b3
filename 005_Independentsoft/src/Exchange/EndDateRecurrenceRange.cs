/*
 * Holds the start and end dates of a recurrence range that stops on a given date, and converts it
 * to and from XML in the types namespace. Instances come from the public constructors or from the
 * internal reader constructor, which fills the fields through Parse. ToString writes the range
 * back as a prefixed XML fragment and leaves out any date still at its default.
 */
using System;
using System.Xml;
using System.Net.Security;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
    

namespace Independentsoft.Exchange
{
    public class EndDateRecurrenceRange : RecurrenceRange
    {
        /// <summary>
        /// DateTime.MinValue marks a date as unset, so ToString writes no element for it.
        /// </summary>
        private DateTime                startDate= DateTime.MinValue;
        private DateTime                endDate= DateTime.MinValue;

        public EndDateRecurrenceRange()
        { 
        }

        public EndDateRecurrenceRange(DateTime startDate, DateTime endDate)
        {
            this.startDate = startDate;
            this.endDate = endDate;
        }

        internal EndDateRecurrenceRange(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        { 
            // Walks node by node until the closing or empty range element, so the reader is left
            // on that element for the caller.
            while (true)
            {  
                if(reader.IsStartElement() && reader.LocalName == "StartDate" && reader.NamespaceURI == Service.TypesNamespace)
                {				  
                    string val = reader.ReadString();                    
                    startDate = Util.ParseDate(val);                    
                }  
                else if(reader.IsStartElement() && reader.LocalName == "EndDate" && reader.NamespaceURI == Service.TypesNamespace)
                {				  
                    string val = reader.ReadString();
                    
                    endDate = Util.ParseDate(val);
                    
                }          

                // Either element name ends the loop. An empty range element stops at once and
                // leaves both dates at MinValue.
                if((reader.LocalName == "EndDateRecurrenceRange" || reader.LocalName == "EndDateRecurrence") && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // ReadString leaves the reader on the date's end tag, and this call moves past it.
                reader.Read();
            }
        }        

        public override string ToString()
        {
            string returnValue = "<t:EndDateRecurrenceRange>";

            if (startDate.CompareTo(DateTime.MinValue) > 0)
            {
                // The invariant culture and "yyyy-MM-dd" pattern write only the calendar day, so
                // any time of day is dropped.
                returnValue += "<t:StartDate>" + startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "</t:StartDate>";
            }

            if (endDate.CompareTo(DateTime.MinValue) > 0)
            {
                returnValue += "<t:EndDate>" + endDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "</t:EndDate>";
            }

            returnValue += "</t:EndDateRecurrenceRange>";

            return returnValue;
        }

        public DateTime StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                startDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                endDate = value;
            }
        }      
    }
}
