using System.Xml;
using System;

namespace Independentsoft.Exchange.UnifiedMessaging
{
    /// <summary>
    /// Provides extended Unified Messaging properties that cannot be set and can only be read by the Unified Messaging subscriber.
    /// </summary>
    public class UnifiedMessagingProperties
    {
        private bool outOfOfficeEnabled = false;
        private bool missedCallNotificationEnabled = false;
        private string playOnPhoneDialString;
        private string telephoneAccessNumbers;
        private string telephoneAccessFolderEmail;

        /// <summary>
        /// Initializes a new instance of the UnifiedMessagingProperties class.
        /// </summary>
        public UnifiedMessagingProperties()
        {
        }

        internal UnifiedMessagingProperties(XmlTextReader reader)
        {
            ParseInternal(reader);
        }

        /// <summary>
        /// Reads children until the UnifiedMessagingProperties end tag or an empty
        /// UnifiedMessagingProperties element; elements not listed are skipped, and a missing
        /// element leaves its field at the default value.
        /// </summary>
        private void ParseInternal(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement()
                    && reader.LocalName == "OutOfOfficeEnabled"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {
                    string val = reader.ReadString();
                    if (val != null)
                    {
                        if (val.Length > 0)
                        {
                            // Boolean.Parse accepts only "True" or "False", in any letter case and
                            // with surrounding white space, so a non-empty value of "1" or "0"
                            // throws FormatException and parsing stops.
                            this.outOfOfficeEnabled = Boolean.Parse(val);
                        }
                    }
                }
                else if (reader.IsStartElement()
                    && reader.LocalName == "MissedCallNotificationEnabled"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {

                    string val = reader.ReadString();
                    if (val != null)
                    {
                        if (val.Length > 0)
                        {
                            // Same parse rule as OutOfOfficeEnabled: empty text keeps false, and
                            // anything other than true or false throws.
                            this.missedCallNotificationEnabled = Boolean.Parse(val);
                        }
                    }
                }
                else if (reader.IsStartElement()
                    && reader.LocalName == "PlayOnPhoneDialString"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {

                    // Stored as read, with no empty check, so an empty element gives an empty
                    // string while an absent element leaves null.
                    this.playOnPhoneDialString = reader.ReadString();
                }
                else if (reader.IsStartElement()
                    && reader.LocalName == "TelephoneAccessNumbers"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {

                    // Kept as one raw string; the numbers are not split apart here.
                    this.telephoneAccessNumbers = reader.ReadString();
                }
                else if (reader.IsStartElement()
                    && reader.LocalName == "TelephoneAccessFolderEmail"
                    && reader.NamespaceURI == Constants.UMCoreNs)
                {

                    this.telephoneAccessFolderEmail = reader.ReadString();
                }

                // The name check happens after any ReadString, so an end tag reached by that read
                // is seen in the same pass, before Read moves past it.
                if (reader.LocalName == "UnifiedMessagingProperties" && reader.NamespaceURI == Constants.UMCoreNs)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node at a time, so nested elements are visited and matched by local
                // name and namespace, not only the direct children.
                reader.Read();
            }
        }

        /// <summary>
        /// Indicates whether Unified Messaging responds with the Out of office message
        /// to callers in assigned calling scopes when the Unified Messaging subscriber
        /// is not available for a call.
        /// </summary>
        public bool OutOfOfficeEnabled
        {
            get
            {
                return this.outOfOfficeEnabled;
            }
        }

        /// <summary>
        /// Indicates whether the Unified Messaging server places the Unified Messaging subscriber on the mailbox
        /// owner's notification list for saving missed call notifications.
        /// </summary>
        public bool MissedCallNotificationEnabled
        {
            get
            {
                return this.missedCallNotificationEnabled;
            }
        }

        /// <summary>
        /// Specifies a string that a phone must dial in order to play a Unified Messaging subscriber's messages.
        /// </summary>
        public string PlayOnPhoneDialString
        {
            get
            {
                return this.playOnPhoneDialString;
            }
        }

        /// <summary>
        /// Specifies the phone numbers that a Unified Messaging subscriber must call to log on to a Unified Messaging server over the phone.
        /// </summary>
        public string TelephoneAccessNumbers
        {
            get
            {
                return this.telephoneAccessNumbers;
            }
        }

        /// <summary>
        /// Specifies the email address to which call answering email message objects and other results of voice mail operations are sent.
        /// </summary>
        public string TelephoneAccessFolderEmail
        {
            get
            {
                return this.telephoneAccessFolderEmail;
            }
        }
    }
}
