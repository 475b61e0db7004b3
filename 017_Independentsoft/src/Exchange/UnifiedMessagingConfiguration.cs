/*
 * Reads Unified Messaging settings from an Exchange XML response into a read-only object. The
 * internal constructor passes the reader to Parse, which moves it forward node by node. Parse
 * keeps three values whose elements match by local name and the types namespace, and stops at the
 * end or empty form of the UnifiedMessagingConfiguration element in the messages namespace. Values
 * not found stay false or null.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the Unified Messaging portion of a UserConfiguration object.
    /// </summary> 
    public class UnifiedMessagingConfiguration
    {
        private bool isUnifiedMessagingEnabled;
        private string playOnPhoneDialString;
        private bool isPlayOnPhoneEnabled;

        /// <summary>
        /// Being private, it leaves the internal reader constructor as the only way other classes
        /// can create an instance.
        /// </summary>
        private UnifiedMessagingConfiguration()
        {
        }

        internal UnifiedMessagingConfiguration(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The do-while checks the current node before the first Read, so parsing starts
            // wherever the caller left the reader.
            do
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "UmEnabled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string node = reader.ReadString();

                        if (node != null)
                        {
                            // Empty text leaves the flag false; calling bool.Parse on "" would
                            // throw. Text other than true or false (any case) still throws
                            // FormatException.
                            if (node.Length > 0)
                            {
                                isUnifiedMessagingEnabled = bool.Parse(node);
                            }
                        }
                    }
                    else if (reader.LocalName == "PlayOnPhoneDialString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // An empty element gives an empty string here, not null.
                        playOnPhoneDialString = reader.ReadString();
                    }
                    else if (reader.LocalName == "PlayOnPhoneEnabled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string node = reader.ReadString();

                        if (node != null)
                        {
                            if (node.Length > 0)
                            {
                                isPlayOnPhoneEnabled = bool.Parse(node);
                            }
                        }
                    }
                }

                // This check runs for every node. An empty wrapper element stops parsing at once;
                // otherwise its end tag stops it, leaving the reader positioned on that node.
                if (reader.LocalName == "UnifiedMessagingConfiguration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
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
            }
            while (reader.Read());
        }

        /// <summary>
        /// Indicates whether Unified Messaging is enabled.
        /// </summary>
        public bool IsUnifiedMessagingEnabled
        {
            get
            {
                return isUnifiedMessagingEnabled;
            }
        }

        /// <summary>
        /// Gets the string used to generate the play on phone telephone number.
        /// </summary>
        public string PlayOnPhoneDialString
        {
            get
            {
                return playOnPhoneDialString;
            }
        }

        /// <summary>
        /// Indicates whether the play on phone feature is enabled.
        /// </summary>
        public bool IsPlayOnPhoneEnabled
        {
            get
            {
                return isPlayOnPhoneEnabled;
            }
        }
    }
}
