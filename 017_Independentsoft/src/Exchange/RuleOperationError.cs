/*
 * Reads one OperationError element of an EWS response into an operation index and a list of rule
 * validation errors. The reader constructor expects the reader on the OperationError start tag. It
 * advances node by node until that element's end tag, or stops at once if the element is empty.
 * Each nested RuleValidationError is handed to RuleValidationError's own reader constructor, and
 * the results are kept in document order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	public class RuleOperationError
	{
		private int index;
		private IList<RuleValidationError> validationErrors = new List<RuleValidationError>();

		public RuleOperationError()
		{
		}

		internal RuleOperationError(XmlTextReader reader)
		{
				while (true)
				{
					if (reader.IsStartElement())
					{
						if (reader.LocalName == "OperationIndex" && reader.NamespaceURI == "EWS:")
						{
							string stringIndex = reader.ReadString();

							if (stringIndex != null && stringIndex.Length > 0)
							{
								// An empty OperationIndex leaves index at 0, and text that is not
								// an integer makes int.Parse throw.
								index = int.Parse(stringIndex, CultureInfo.InvariantCulture);
							}
						}
						else if (reader.LocalName == "ValidationErrors" && reader.NamespaceURI == "EWS:")
						{
							while (true)
							{
								if (reader.IsStartElement())
								{
									if (reader.LocalName == "RuleValidationError" && reader.NamespaceURI == "EWS:")
									{
										RuleValidationError ruleValidationError = new RuleValidationError(reader);
										validationErrors.Add(ruleValidationError);
									}
								}

								// Stops on the ValidationErrors end tag, or on the start tag of an
								// empty ValidationErrors element, so the outer loop continues from
								// that node.
								if (reader.LocalName == "ValidationErrors" && reader.NamespaceURI == "EWS:" && reader.NodeType == XmlNodeType.EndElement)
								{
									break;
								}
								else if (reader.LocalName == "ValidationErrors" && reader.NamespaceURI == "EWS:" && reader.IsEmptyElement)
								{
									break;
								}

								reader.Read();
							}
						}
					}

					if (reader.LocalName == "OperationError" && reader.NamespaceURI == "EWS:" && reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.LocalName == "OperationError" && reader.NamespaceURI == "EWS:" && reader.IsEmptyElement)
					{
						break;
					}

					reader.Read();
				}
		}

		public int OperationIndex
		{
			get{return index;}
		}

		public IList<RuleValidationError> ValidationErrors
		{
			get{return validationErrors;}

		}

	}
}
