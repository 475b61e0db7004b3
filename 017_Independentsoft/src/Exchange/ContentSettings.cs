using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents retention content setting.
	/// </summary>
    public class ContentSettings
    {
		private string id;
        private int period;
        private string messageClass;
        private RetentionAction retentionAction = RetentionAction.None;
	
        /// <summary>
		/// Initializes a new instance of the ContentSettings class.
		/// </summary>
        public ContentSettings()
        {
        }

		internal ContentSettings(XmlTextReader reader)
        {
            Parse(reader);
        }

        void Parse(XmlTextReader reader)
        {
            id = reader.GetAttribute("id");

            string periodString = reader.GetAttribute("period"); // optional
            string retentionActionString = reader.GetAttribute("retentionAction"); // optional

            messageClass = reader.GetAttribute("messageClass");

            // A missing or empty period attribute leaves period at 0.
            if (periodString != null && periodString.Length > 0)
            {
                // int.Parse throws on a non-numeric or out-of-range attribute, so a malformed
                // period aborts parsing of the whole setting.
                period = int.Parse(periodString);
            }

            // A missing or empty retentionAction attribute keeps the None default.
            if (retentionActionString != null && retentionActionString.Length > 0)
            {
                retentionAction = (RetentionAction)System.Enum.Parse(typeof(RetentionAction), retentionActionString);
            }
        }
		
		internal string ToXml()
		{
			string xml = "<exch:contentSettings";
		
			if (id != null)
			{
				// Attribute values are XML-encoded so quotes and angle brackets cannot break the
				// element.
				xml += " id=\"" + Util.EscapeXml(id) + "\"";
			}

            // A period of zero or below is left out of the XML, so a parsed period of 0 and an
            // unset period serialize the same way.
            if (period > 0)
            {
                xml += " period=\"" + period + "\"";
            }

            if (messageClass != null)
            {
                xml += " messageClass=\"" + Util.EscapeXml(messageClass) + "\"";
            }

            // retentionAction is always written, even when it was never set, so the element
            // carries the default None value; id, period and messageClass are omitted when unset.
            xml += " retentionAction=\"" + retentionAction.ToString() + "\"";
    
            xml += "/>";

			return xml;
		}
		
		/// <summary>
		/// Gets or sets the unique identifier of the policy tag associated with this retention content setting.
		/// </summary>
		public string Id
		{
			get{return id;}
			set{id = value;}		
		}

        /// <summary>
        /// Gets or sets the retention period in calendar days.
        /// </summary>
        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        /// <summary>
        /// Gets or sets the message class.
        /// </summary>
        public string MessageClass
        {
            get { return messageClass; }
            set { messageClass = value; }
        }

        /// <summary>
        /// Gets or sets the retention action.
        /// </summary>
        public RetentionAction RetentionAction
        {
            get { return retentionAction; }
            set { retentionAction = value; }
        }
    }    
}
