/*
 * Read-only out-of-office mail tip, built from a reader positioned inside an EWS
 * OutOfOfficeMailTip element. Parse steps through the nodes, stores the ReplyBody and Duration
 * children, and stops at the element's end tag, or at once if the element is self-closing.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents a client's out-of-office status.
	/// </summary>
	public class OutOfOfficeMailTip
	{		
		private ReplyBody replyBody = null;
		private TimeDuration duration = null;		

		/// <summary>
		/// With this constructor both properties stay null, as they also do after parsing when the
		/// child elements are absent.
		/// </summary>
		internal OutOfOfficeMailTip()
		{
		}

		internal OutOfOfficeMailTip(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ReplyBody" && reader.NamespaceURI == Ews.Types)
                    {
                        replyBody = new ReplyBody(reader, "ReplyBody");
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Duration" && reader.NamespaceURI == Ews.Types)
                    {
                        duration = new TimeDuration(reader, "Duration");
                    }
                }

                // Without the self-closing check, an empty element would never reach an end tag
                // and the loop would read past it.
                if (reader.LocalName == "OutOfOfficeMailTip" && reader.NamespaceURI == Ews.Types)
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

		public ReplyBody ReplyBody
		{
			get 
			{ 
				return replyBody;             
			}      			
		}

		public TimeDuration Duration
		{
			get 
			{ 
				return duration;             
			}      			
		}
	}
}
