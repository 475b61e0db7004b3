/*
 * Reads one rule validation error element from an Exchange Web Services XML response and exposes
 * its field, error code, message and offending value as read-only properties. The internal
 * constructor hands the reader to Parse. Parse walks forward node by node, copying the text of
 * each recognised child in the types namespace. It stops once it reaches the closing or
 * self-closing RuleValidationError element and leaves the reader on that node for the caller.
 */
using System.Xml;

namespace Independentsoft.Exchange
{    
    public class RuleValidationError
    {
        private RuleFieldUri fieldUri;
        private RuleValidationErrorCode errorCode;        
        private string errorMessage = null;
        private string fieldValue = null;

        /// <summary>
        /// Leaves every field at its default: null strings and the zero value of both enums.
        /// </summary>
        public RuleValidationError()
        {
            
        }

        internal RuleValidationError(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "FieldURI" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    // An empty element leaves the enum at its default instead of passing an empty
                    // string to the parser.
                    if (val != null && val.Length > 0)
                    {
                        fieldUri = EnumUtil.ParseRuleFieldUri(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        errorCode = EnumUtil.ParseRuleValidationErrorCode(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty ErrorMessage element gives an empty string; the field stays null
                    // only when the element is absent.
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "FieldValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    fieldValue = reader.ReadString();
                }

                if (reader.LocalName == "RuleValidationError" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Checking IsEmptyElement covers a self-closing RuleValidationError, which has
                    // no separate end tag to wait for.
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public RuleFieldUri FieldUri
        {
            get { return fieldUri; }
        }

        public RuleValidationErrorCode ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public string FieldValue
        {
            get { return fieldValue; }
        }
    }
}
