using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Contains rule validation detailed information.
	/// </summary>
	public class RuleValidationError
	{
        private RuleFieldUri fieldUri;
        private RuleValidationErrorCode errorCode;
        private string errorMessage;
        private string fieldValue;

		/// <summary>
		/// Default constructor for RuleValidationError.
		/// </summary>	
		public RuleValidationError()
		{
		}
        
        /// <summary>
        /// FieldUri is an enumerated value that represents the name of a field in a rule condition, exception
        /// condition, or action type.
        /// </summary>
        public RuleFieldUri FieldUri
        {
            get { return fieldUri; }
        }

        /// <summary>
        /// ErrorCode is an enumerated value that indicates information about the error.
        /// </summary>
        public RuleValidationErrorCode ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// ErrorMessage describes the details for the error.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// FieldValue is a string that contains the value of the field, for example, Subject.
        /// </summary>
        public string FieldValue
        {
            get { return fieldValue; }
        }

        internal RuleValidationError(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads child elements in any order; unknown elements are stepped over.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "FieldUri" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    // An empty FieldUri leaves the field at its default enum value instead of
                    // passing an empty string to the parser.
                    if (value != null && value.Length > 0)
                    {
                        fieldUri = ResponseCodeMessages.ParseRuleFieldUri(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Empty ErrorCode text is skipped the same way, so the default enum value
                        // stands.
                        errorCode = Enums.GetRuleValidationErrorCode(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ErrorMessage and FieldValue are stored as read, so an empty element gives an
                    // empty string, not null.
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "FieldValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    fieldValue = reader.ReadString();
                }

                // The loop stops only on this element's own end tag or when it is empty, so the
                // reader is left on the closing node and the caller reads past it. A missing
                // closing node would keep reading until Read fails at end of input.
                if (reader.LocalName == "RuleValidationError" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }
	}
}
