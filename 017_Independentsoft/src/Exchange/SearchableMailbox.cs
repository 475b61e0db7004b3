/*
 * Holds one searchable mailbox entry read from an Exchange Web Services XML response. The internal
 * constructor hands an XmlTextReader to Parse, which walks forward node by node, copying the text
 * of each recognised child element in the Exchange types namespace into a private field. It stops
 * on the closing or self-closing SearchableMailbox element. The properties only expose those
 * fields, so an instance built with the public constructor keeps null strings and false flags.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents searchable mailbox properties.
	/// </summary>
    public class SearchableMailbox
    {
        /// <summary>
        /// Every field is set only by Parse, and an element missing from the XML leaves its field
        /// null or false.
        /// </summary>
        private string guid;
        private string primarySmtpAddress;
        private bool isExternalMailbox;
        private string externalEmailAddress;
        private string displayName;
        private bool isMembershipGroup;
        private string referenceId;
 
		/// <summary>
		/// Default constructor for SearchableMailbox.
		/// </summary>
        public SearchableMailbox()
        {
        }

        /// <summary>
        /// The GUID of the mailbox.
        /// </summary>
        public string Guid
        {
            get { return guid; }
        }

        /// <summary>
        /// The primary SMTP address of the mailbox.
        /// </summary>
        public string PrimarySmtpAddress
        {
            get { return primarySmtpAddress; }
        }
       
        /// <summary>
        /// Determines whether the mailbox is an external mailbox. The default value is false.
        /// </summary>
        public bool IsExternalMailbox
        {
            get { return isExternalMailbox; }
        }
       
        /// <summary>
        /// The external email address of an external mailbox.
        /// </summary>
        public string ExternalEmailAddress
        {
            get { return externalEmailAddress; }
        }
       
        /// <summary>
        /// The display name of an external mailbox.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
        }
       
        /// <summary>
        /// Determines whether the mailbox is a membership group.
        /// </summary>
        public bool IsMembershipGroup
        {
            get { return isMembershipGroup; }
        }
       
        /// <summary>
        /// A reference identifier.
        /// </summary>
        public string ReferenceId
        {
            get { return referenceId; }
        }

        /// <summary>
        /// Expects the reader to be positioned at or inside a SearchableMailbox element. On return
        /// the reader rests on that element's end tag or self-closing tag, so the caller has to
        /// advance past it.
        /// </summary>
        internal SearchableMailbox(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Each pass examines the current node once. After ReadString consumes a child's text,
            // the node the reader lands on matches no branch and is stepped over by the Read at
            // the bottom, and unrecognised elements are stepped over in the same way.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Guid" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    guid = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PrimarySmtpAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    primarySmtpAddress = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsExternalMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    // An empty element such as <IsExternalMailbox/> yields an empty string, so the
                    // flag keeps its default false. Boolean.Parse is never reached in that case;
                    // it accepts only true or false in any letter case and throws FormatException
                    // for other text.
                    if (value != null && value.Length > 0)
                    {
                        isExternalMailbox = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExternalEmailAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    externalEmailAddress = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsMembershipGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    // The same empty-value guard as IsExternalMailbox: an empty element leaves the
                    // flag false rather than passing an empty string to Boolean.Parse.
                    if (value != null && value.Length > 0)
                    {
                        isMembershipGroup = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReferenceId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    referenceId = reader.ReadString();
                }

                // The end test runs after the branches, so a self-closing <SearchableMailbox/>
                // ends the loop on its first pass with every field at its default. Matching the
                // namespace as well as the name keeps an element of the same name from another
                // namespace from ending the parse.
                if (reader.LocalName == "SearchableMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }
    }
}
