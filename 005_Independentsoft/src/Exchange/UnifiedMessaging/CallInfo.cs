using System.Xml;

namespace Independentsoft.Exchange.UnifiedMessaging
{
    /// <summary>
    /// Provides information about an ongoing call on a telephone-accessible Unified Messaging subscriber's mailbox.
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
        /// Expects the reader positioned at or inside the CallInfo element; on return it rests on
        /// that element's end tag or on the empty element itself, so the caller continues from
        /// there.
        /// </summary>
        internal CallInfo(XmlTextReader reader)
        {
            ParseInternal(reader);
        }

        private void ParseInternal(XmlTextReader reader)
        {
            while (true)
            {
                // Elements are matched by local name and namespace, so a same-named element in
                // another namespace is passed over.
                if (reader.IsStartElement()
                    && reader.LocalName == "State"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {
                    // ReadString moves the reader past the element's text, and the end-of-element
                    // test below then sees the new position.
                    string val = reader.ReadString();
                    if (val != null)
                    {
                        // An empty State leaves the field at the enum's default value rather than
                        // calling the parser with empty text.
                        if (val.Length > 0)
                        {
                            this.state = Enums.ParseCallState(val);
                        }
                    }
                }
                else if (reader.IsStartElement()
                    && reader.LocalName == "EventCause"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {

                    string val = reader.ReadString();
                    if (val != null)
                    {
                        if (val.Length > 0)
                        {
                            this.eventCause = Enums.ParseEventCause(val);
                        }
                    }
                }

                // The loop only stops on the CallInfo end tag or an empty CallInfo element; a
                // stream that never reaches either keeps reading until the reader fails.
                if (reader.LocalName == "CallInfo" && reader.NamespaceURI == Constants.UMCoreNs)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Specifies the state of a Unified Messaging subscriber's mailbox call.
        /// </summary>
        public CallState State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// Specifies the event or factor that caused the Unified Messaging subscriber's response.
        /// </summary>
        public EventCause EventCause
        {
            get
            {
                return this.eventCause;
            }
        }
    }
}
