/*
 * Holds an Exchange out-of-office setting (state, external audience, an optional duration and
 * optional internal and external reply bodies), fills it from an EWS XML reader and writes it back
 * as a t:OutOfOffice element. Parsing checks the current node against each child name in turn and
 * hands the reader to TimeDuration and ReplyBody for the nested parts. ToXml writes the same
 * children in a fixed order. State starts as Enabled and ExternalAudience as All until a
 * constructor, Parse or a setter changes them.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents the out-of-office messages that Exchange sends to notify others that the mailbox owner is not available. Out-of-office messages can 
	/// also specify who will respond when the mailbox owner is not available.
	/// </summary>
	public class OutOfOffice
	{
		/// <summary>
		/// Defaults hold for objects made with the parameterless constructor and for parsed XML
		/// that lacks or leaves empty the matching element.
		/// </summary>
		private OutOfOfficeState state = OutOfOfficeState.Enabled;
		private ExternalAudience externalAudience = ExternalAudience.All;
		private TimeDuration duration = null;
		private ReplyBody internalReply = null;
		private ReplyBody externalReply = null;

        public OutOfOffice()
        {            
        } 

        public OutOfOffice(OutOfOfficeState state)
        {
            this.state = state;
        }

		internal OutOfOffice(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// The loop only ends on the OutOfOffice end tag or an empty OutOfOffice element. The
			// reader may start on the OutOfOffice start tag, since no check matches it and Read
			// moves on.
			while(true)
			{
                // Each child test re-checks IsStartElement because an earlier test in the same
                // pass may already have moved the reader.
                if (reader.IsStartElement())
				{
                    if (reader.LocalName == "State" && reader.NamespaceURI == Ews.Types)
					{
                        string valueString = reader.ReadString();

                        // An empty State element keeps the current value instead of passing an
                        // empty string to the enum lookup.
                        if (valueString != null && valueString.Length > 0)
						{
                            state = global::EnumStrings.GetOutOfOfficeState(valueString);
						}
					}
				}

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ExternalAudience" && reader.NamespaceURI == Ews.Types)
                    {
                        string valueString = reader.ReadString();

                        if (valueString != null && valueString.Length > 0)
                        {
                            externalAudience = global::EnumStrings.GetExternalAudience(valueString);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Duration" && reader.NamespaceURI == Ews.Types)
                    {
                        duration = new TimeDuration(reader, "Duration");
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "InternalReply" && reader.NamespaceURI == Ews.Types)
                    {
                        internalReply = new ReplyBody(reader, "InternalReply");
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ExternalReply" && reader.NamespaceURI == Ews.Types)
                    {
                        externalReply = new ReplyBody(reader, "ExternalReply");
                    }
                }

                // An empty <OutOfOffice/> has no end tag, so IsEmptyElement is needed to stop
                // there. Without it, Read would continue into the nodes that follow the element.
                if (reader.LocalName == "OutOfOffice" && reader.NamespaceURI == Ews.Types)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

				reader.Read();
			}
		}

		internal string ToXml()
		{
			string yourOutOfOfficeXml = "<t:OutOfOffice>";

			// State and ExternalAudience are always written, so an untouched object still sends
			// Enabled and All.
			yourOutOfOfficeXml += "<t:State>" + global::EnumStrings.GetOutOfOfficeState(state) + "</t:State>";
			yourOutOfOfficeXml += "<t:ExternalAudience>" + global::EnumStrings.GetExternalAudience(externalAudience) + "</t:ExternalAudience>";

			// Null children are left out of the XML rather than written as empty elements.
			if(duration != null)
			{
				yourOutOfOfficeXml += duration.ToXml("Duration", true);
			}

			if(internalReply != null)
			{
				yourOutOfOfficeXml += internalReply.ToXml("InternalReply");
			}

			if(externalReply != null)
			{
				yourOutOfOfficeXml += externalReply.ToXml("ExternalReply");
			}

			yourOutOfOfficeXml += "</t:OutOfOffice>";

			return yourOutOfOfficeXml;
		}

		public OutOfOfficeState State
		{
			get 
			{ 
				return state;             
			}      
			set
			{
				state = value;
			}
		}

		public ExternalAudience ExternalAudience
		{
			get 
			{ 
				return externalAudience;             
			}      
			set
			{
				externalAudience = value;
			}
		}

		public TimeDuration Duration
		{
			get 
			{ 
				return duration;             
			}      
			set
			{
				duration = value;
			}
		}

		public ReplyBody InternalReply
		{
			get 
			{ 
				return internalReply;             
			}      
			set
			{
				internalReply = value;
			}
		}

		public ReplyBody ExternalReply
		{
			get 
			{ 
				return externalReply;             
			}      
			set
			{
				externalReply = value;
			}
		}	
	}
}
