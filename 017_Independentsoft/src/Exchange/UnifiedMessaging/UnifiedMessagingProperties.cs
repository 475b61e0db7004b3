/*
 * Reads a mailbox's unified messaging settings, two flags and three strings, from a
 * UnifiedMessagingProperties XML element in the Exchange types namespace. The internal constructor
 * walks the reader through the element and stores each recognised child's text in a field, and the
 * read-only properties return those fields. Unrecognised children are stepped over one node at a
 * time. The public constructor leaves the flags false and the strings null.
 */
using System.Xml;

namespace Independentsoft.Exchange.UnifiedMessaging
{
	/// <summary>
	/// Represents a UnifiedMessagingProperties element in mail response.
	/// </summary>
    public class UnifiedMessagingProperties
    {
        private bool outOfOfficeEnabled;
        private bool missedCallNotificationEnabled;
        private string playOnPhoneDialString;
        private string telephoneAccessNumbers;
        private string telephoneAccessFolderEmail;

	    /// <summary>
	    /// Initializes a new instance of the UnifiedMessagingProperties class.
	    /// </summary>
        public UnifiedMessagingProperties()
        {

        }

        /// <summary>
        /// Each pass first handles a known child. It then stops on the UnifiedMessagingProperties
        /// end tag or an empty UnifiedMessagingProperties element, and otherwise advances one node.
        /// The reader is left on the element where the loop stopped.
        /// </summary>
        internal UnifiedMessagingProperties(XmlTextReader reader)
        {
            while(true)
            {
                // IsStartElement first moves past whitespace and comments to the next content
                // node, then the name and namespace tests run on that node.
                if(reader.IsStartElement() && reader.LocalName == "OutOfOfficeEnabled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                    // whitespace. For example, "true" sets the flag, while "1" would throw
                    // FormatException out of the constructor. Empty text keeps the flag false.
                    if(val != null && val.Length > 0)
                    {
                        outOfOfficeEnabled = bool.Parse(val);
                    }                    
                }
                else if(reader.IsStartElement() && reader.LocalName == "MissedCallNotificationEnabled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    if(val != null && val.Length > 0)
                    {
                        missedCallNotificationEnabled = bool.Parse(val);
                    }                    
                }
                else if (reader.IsStartElement() && reader.LocalName == "PlayOnPhoneDialString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Unlike the flags, the string values are stored without an emptiness check.
                    // An empty element therefore yields "", while an absent element leaves the
                    // field null.
                    playOnPhoneDialString = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "TelephoneAccessNumbers" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    telephoneAccessNumbers = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "TelephoneAccessFolderEmail" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    telephoneAccessFolderEmail = reader.ReadString();
                }

                if (reader.LocalName == "UnifiedMessagingProperties" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "UnifiedMessagingProperties" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }
                else
                {
                    // Steps one node forward, which includes moving past a child's end tag where
                    // ReadString left the reader.
                    reader.Read();                    
                }
            }
        }

	    /// <summary>
	    /// Gets whether out of office is enabled for the mail box.
	    /// </summary>
        public bool OutOfOfficeEnabled
        {
            get { return outOfOfficeEnabled; }
        }

	    /// <summary>
	    /// Gets whether missed call notification is enabled.
	    /// </summary>
        public bool MissedCallNotificationEnabled
        {
            get { return missedCallNotificationEnabled; }
        }

	    /// <summary>
	    /// Gets the play on phone dial string.
	    /// </summary>
        public string PlayOnPhoneDialString
        {
            get { return playOnPhoneDialString; }
        }

	    /// <summary>
	    /// Gets telephone access numbers.
	    /// </summary>
        public string TelephoneAccessNumbers
        {
            get { return telephoneAccessNumbers; }
        }

	    /// <summary>
	    /// Gets telephone access folder email.
	    /// </summary>
        public string TelephoneAccessFolderEmail
        {
            get { return telephoneAccessFolderEmail; }
        }
    }
}
