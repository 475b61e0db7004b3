/*
 * Holds one retention setting, fills it from the attributes of an XML element, and writes it back
 * as a t:RetentionPolicyTag string whose child elements replace those attributes.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class ContentSettings
	{
		string id;
		int period;
		string messageClass;
		/// <summary>
		/// Starts at None, so ToXml writes a RetentionAction element even when none was set or
		/// parsed.
		/// </summary>
		RetentionAction retentionAction = RetentionAction.None;

		public ContentSettings()
	    {
	    }

	    internal ContentSettings(XmlTextReader reader)
	    {
		    Parse(reader);
	    }

		/// <summary>
		/// Reads only the current element's attributes. A missing or empty Period or
		/// RetentionAction keeps its current value, and a non-numeric Period makes int.Parse throw.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			id = reader.GetAttribute("Id");
			string periodAttribute = reader.GetAttribute("Period");
			
			if(periodAttribute != null && periodAttribute.Length > 0)
			{
				period = int.Parse(periodAttribute);
			}

		    // Unlike Period, an empty MessageClass attribute is kept as an empty string, so ToXml
		    // still writes that element.
		    if(reader.GetAttribute("MessageClass") != null)
		    {
			    messageClass = reader.GetAttribute("MessageClass");
		    }

		    string retentionActionAttribute = reader.GetAttribute("RetentionAction");

		    if(retentionActionAttribute != null && retentionActionAttribute.Length > 0)
		    {
			    retentionAction = Parser.ParseRetentionAction(retentionActionAttribute);
		    }
		}

		internal string ToXml()
		{
            string contentXml = "<t:RetentionPolicyTag>";
			
			if(id != null)
			{
                contentXml += "<t:Id>" + Parser.Encode(id) + "</t:Id>";
			}

            // A Period of zero or less is left out, so both parsed "0" and an unset period produce
            // no Period element.
            if(period > 0)
            {
                contentXml += "<t:Period>" + period + "</t:Period>";
            }

            if (messageClass != null)
            {
                contentXml += "<t:MessageClass>" + Parser.Encode(messageClass) + "</t:MessageClass>";
            }

			contentXml += "<t:RetentionAction>" + Parser.ToString(retentionAction) + "</t:RetentionAction>";
			contentXml += "</t:RetentionPolicyTag>";

			return contentXml;
		}

		public string Id
		{
			get{return id;}
			set{id = value;}
		}

		public int Period
		{
			get{ return period;}
			set{period = value;}
		}

		public string MessageClass
		{
			get{ return messageClass;}
			set{ messageClass = value;}
		}

		public RetentionAction RetentionAction
		{
			get{ return retentionAction;}
			set{ retentionAction = value;}
		}
	}
}
