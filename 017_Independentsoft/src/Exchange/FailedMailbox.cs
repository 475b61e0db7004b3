/*
 * Reads one failed-mailbox element from an XML reader into read-only fields: the mailbox string,
 * an error code, an error message and an archive flag. The parse loop fills each field from the
 * child element of the same name and stops once the FailedMailbox element closes or proves to be
 * self-closing.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class FailedMailbox
    {
        private string mailbox;
        /// <summary>
        /// Stays 0 when the ErrorCode element is missing or empty.
        /// </summary>
        private int errorCode;
        private string errorMessage;
        private bool isArchive;

        /// <summary>
        /// Initializes a new instance of the FailedMailbox class.
        /// </summary>
        public FailedMailbox()
        {

        }

        internal FailedMailbox(XmlTextReader reader)
        {
            ParseFailedMailbox(reader);
        }

        private void ParseFailedMailbox(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Const.Mailbox && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    mailbox = reader.ReadString();              
                }
                else if (reader.IsStartElement() && reader.LocalName == Const.ErrorCode && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    string value = reader.ReadString();
                    // An empty ErrorCode keeps the default; any other text must be an integer, or
                    // Int32.Parse throws.
                    if (value != null && value.Length > 0) 
                    {
                        errorCode = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Const.ErrorMessage && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Const.IsArchive && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0) 
                    {
                        // Boolean.Parse ignores case, so "True" and "true" both set the flag;
                        // other non-empty text throws.
                        isArchive = Boolean.Parse(value);
                    }
                }

                // The exit check runs after each branch, so a self-closing FailedMailbox element
                // ends the parse at once.
                if (reader.LocalName == Const.FailedMailbox && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    else if (reader.IsEmptyElement == true)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            if (mailbox != null) 
            {
                return mailbox;
            }

            // With no mailbox parsed, this falls back to object's default, which is the type name.
            return base.ToString();
        }

        /// <summary>Gets the mailbox.</summary>
        public string Mailbox
        {
            get { return mailbox; }
        }

        /// <summary>Gets the error code.</summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>Gets the error message.</summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>Gets a boolean value indicating whether the mailbox is an archive mailbox.</summary>
        public bool IsArchive
        {
            get { return isArchive; }
        }
    }
}
