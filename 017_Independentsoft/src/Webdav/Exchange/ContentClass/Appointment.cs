using System;
using System.Collections;

namespace Independentsoft.Webdav.Exchange.ContentClass
{
    /// <summary>Added for the WebDAV client: a calendar item.</summary>
    public class Appointment : Item
    {
        private DateTime stampDate = DateTime.MinValue;

        public Appointment()
        {
            MessageClass = "IPM.Appointment";
        }

        public DateTime StampDate
        {
            get { return stampDate; }
            set { stampDate = value; }
        }

        internal override void AddProperties(ArrayList properties)
        {
            base.AddProperties(properties);

            if (stampDate != DateTime.MinValue)
            {
                properties.Add(new Property("dtstamp", "urn:schemas:calendar:", stampDate));
            }
        }
    }
}
