/*
 * Represents one removed occurrence of a recurring item by its start time. The time is read from a
 * DeletedOccurrence element and written back out as XML by ToString.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
    public class DeletedOccurrence
    {
        /// <summary>
        /// Remains DateTime.MinValue until Parse finds a Start element.
        /// </summary>
        private DateTime startTime;

        public DeletedOccurrence()
        {
        }
        
        internal DeletedOccurrence(XmlTextReader reader)
        {
            Parse(reader);
        }
        
        /// <summary>
        /// Gets start time of deleted occurrence.
        /// </summary>
        public DateTime StartTime
        {
            get{return startTime;}
        }
        
        public override string ToString()
        {
            string xml = "";

            xml = xml + "<t:DeletedOccurrence>";

            // Start is written only when a time was set. A MinValue start, such as one from the
            // parameterless constructor, produces an empty DeletedOccurrence element.
            if (startTime.CompareTo(DateTime.MinValue) > 0)
            {
                // The time is converted to UTC and formatted with a literal Z under the invariant
                // culture. Sub-second precision is dropped, and the output does not vary with the
                // machine's locale.
                xml = xml + "<t:Start>" + startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:Start>";
            }

            xml = xml + "</t:DeletedOccurrence>";

            return xml;
        }

        private void Parse(XmlTextReader reader)
        {
            while (!(reader.LocalName == "DeletedOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Start" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string text = reader.ReadString();
                        startTime = DateTimeUtil.Parse(text);
                    }
                }
    
                // Stops on the matching end tag, or on the element itself when it is self-closing
                // and so has no end tag.
                if (reader.LocalName == "DeletedOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "DeletedOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }
    }
}
