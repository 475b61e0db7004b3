using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Provides information about a mailbox for which the attempted archive operation did not succeed.
	/// </summary>
	public class FailedMailbox
	{
        private string mailbox;
        private int error;
        private string errorMessage;
        private bool isArchive;

        /// <summary>
        /// Creates a new FailedMailbox object.
        /// </summary>
        public FailedMailbox()
        {
        
        }

        internal FailedMailbox(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads one FailedMailbox element; fields whose children are absent keep their defaults of
        /// null, 0 and false.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    mailbox = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Error" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty Error element leaves the code at 0; non-numeric text makes
                    // int.Parse throw.
                    string strValue = reader.ReadString();

                    if (strValue != null && strValue.Length > 0)
                    {
                        error = int.Parse(strValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsArchive" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // bool.Parse accepts "true" or "false" in any case, but throws on "1" or "0".
                    string strValue = reader.ReadString();

                    if (strValue != null && strValue.Length > 0)
                    {
                        isArchive = bool.Parse(strValue);
                    }
                }

                // Both end tag and self-closing form end the loop, leaving the reader on this
                // element.
                if (reader.LocalName == "FailedMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "FailedMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns the string that represents the mailbox archive target as a string.
        /// </summary>
        /// <returns>String that represents the mailbox archive target.</returns>
        public override string ToString()
        {
            // Falls back to the type name when no Mailbox element was read.
            if (mailbox != null)
            {
                return mailbox;
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Gets the e-mail address of the mailbox.
        /// </summary>
        public string Mailbox
        {
            get { return mailbox; }
        }

        /// <summary>
        /// Gets the error response code for the attempted archive operation.
        /// </summary>
        public int ErrorCode
        {
            get { return error; }
        }

        /// <summary>
        /// Gets the error message of the attempted archive operation.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Gets a flag indicating whether folders were archived.
        /// </summary>
        public bool IsArchive
        {
            get { return isArchive; }
        }
    }
}
