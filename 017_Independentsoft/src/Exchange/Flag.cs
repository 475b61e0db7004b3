/*
 * Holds a follow-up flag's status and its start, due and completion dates, and reads them from a
 * Flag element and writes them back as a t:Flag fragment. The reader constructor hands the
 * positioned XmlTextReader to ParseFlag, which fills only the children it finds. ToXml, which
 * ToString also returns, emits only fields that differ from their defaults, so unset values come
 * out as absent elements.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
    public class Flag
    {
        /// <summary>
        /// Status starts at the enum's default value and each date at DateTime.MinValue; ToXml
        /// treats those values as unset and omits them.
        /// </summary>
        private FlagStatus status;
        private DateTime startDate;
        private DateTime dueDate;
        private DateTime completeDate;

        public Flag()
        {
        }

        public Flag(FlagStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// The reader must be positioned on the Flag start element in the types namespace; on
        /// return it sits on that element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal Flag(XmlTextReader reader)
        {
            ParseFlag(reader); 
        }

        private void ParseFlag(XmlTextReader reader)
        {
            // Walks node by node, matching children by local name and namespace; any other child
            // is passed over by the Read at the bottom of the loop.
            while (true)
            {
                if(reader.IsStartElement())
                {
                    if((reader.LocalName == "FlagStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                    {
                        string val = reader.ReadString();
                        // An empty FlagStatus element leaves status at its current value instead
                        // of being parsed.
                        if(val != null && val.Length > 0)
                        {
                            status = EnumUtil.ParseFlagStatus(val);
                        }
                    }
                    else if((reader.LocalName == "StartDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                    {
                        string val = reader.ReadString();
                        // The date is assigned whatever Util.ParseDateTime returns for the text,
                        // even when that text is empty.
                        startDate = Util.ParseDateTime(val);
                    }
                    else if((reader.LocalName == "DueDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                    {
                        string val = reader.ReadString();
                        dueDate = Util.ParseDateTime(val);
                    }
                    else if((reader.LocalName == "CompleteDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                    {
                        string val = reader.ReadString();
                        completeDate = Util.ParseDateTime(val);
                    }
                }

                // Stops on the closing Flag tag, or on an empty Flag element, which has no end tag
                // and would otherwise let the loop run on into the following nodes.
                if (reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                } 

                reader.Read();
            }
        }

        internal string ToXml()
        {
            string xml = "<t:Flag>";

            // A status equal to the enum's default is never written, so that value cannot be sent
            // explicitly.
            if(status != default(FlagStatus))
            {
                xml = xml + "<t:FlagStatus>" + EnumUtil.ToString(status) + "</t:FlagStatus>";
            }

            // Only dates later than DateTime.MinValue are written; an unset date compares equal
            // and is skipped.
            if(startDate.CompareTo(DateTime.MinValue) > 0)
            {
                // Dates are converted to UTC before formatting, with an Unspecified kind treated
                // as local time, and use the invariant culture so the text does not depend on the
                // thread's culture.
                xml = xml +  "<t:StartDate>" + startDate.ToUniversalTime().ToString(Constants.DateTimeFormat, CultureInfo.InvariantCulture) + "</t:StartDate>";
            }

            if(dueDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml = xml + "<t:DueDate>" + dueDate.ToUniversalTime().ToString(Constants.DateTimeFormat, CultureInfo.InvariantCulture) + "</t:DueDate>";
            }

            if(completeDate.CompareTo(DateTime.MinValue) > 0)
            {
                xml = xml + "<t:CompleteDate>" + completeDate.ToUniversalTime().ToString(Constants.DateTimeFormat, CultureInfo.InvariantCulture) + "</t:CompleteDate>";
            }

            xml = xml + "</t:Flag>";
            return xml;
        }

        public override string ToString()
        {
            return ToXml();
        }

        /// <summary>
        /// Gets or sets the status of the flag.
        /// </summary>
        public FlagStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Gets or sets the start date of the task associated with a flag.
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// Gets or sets the due date of the task associated with a flag.
        /// </summary>
        public DateTime DueDate
        {
            get { return dueDate; }
            set { dueDate = value; }
        }

        /// <summary>
        /// Gets or sets the completed date of the task associated with a flag.
        /// </summary>
        public DateTime CompleteDate
        {
            get { return completeDate; }
            set { completeDate = value; }
        }
    }
}
