/*
 * Builds a read-only snapshot of a call's state and event cause from a CallInfo XML element in the
 * Exchange types namespace. The internal reader constructor fills the two fields and the public
 * properties expose them. The public constructor leaves both at their enum defaults.
 */
using System.Xml;

namespace Independentsoft.Exchange.UnifiedMessaging
{
	/// <summary>
	/// Represents a CallInfo element in mail response.
	/// </summary>
    public class CallInfo
    {
        private CallState state;
        private EventCause eventCause;

	    /// <summary>
	    /// Initializes a new instance of the CallInfo class.
	    /// </summary>
        public CallInfo()
        {

        }

        /// <summary>
        /// The reader must be positioned at or inside the CallInfo element. The loop consumes nodes
        /// until it sits on the CallInfo end tag or on an empty CallInfo element, and leaves the
        /// reader there.
        /// </summary>
        internal CallInfo(XmlTextReader reader)
        {
            while(true)
            {
                if(reader.IsStartElement() && reader.LocalName == "State" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    // Empty text skips parsing, so the field keeps its default enum value.
                    if(val != null && val.Length > 0)
                    {
                        state = EnumUtil.ParseCallState(val);
                    }                    
                }
                else if (reader.IsStartElement() && reader.LocalName == "EventCause" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        eventCause = EnumUtil.ParseEventCause(val);
                    }
                }

                // The end checks run after the child handlers in the same pass. ReadString leaves
                // the reader on the child's end tag, and Read below then moves past it.
                if (reader.LocalName == "CallInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "CallInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }
                else
                {
                    reader.Read();                    
                }
            }
        }

	    /// <summary>
	    /// Gets state of call.
	    /// </summary>
        public CallState State
        {
            get { return state; }
        }

	    /// <summary>
	    /// Gets the event cause.
	    /// </summary>
        public EventCause EventCause
        {
            get { return eventCause; }
        }
    }
}
