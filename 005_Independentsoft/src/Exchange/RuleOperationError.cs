/*
 * Builds one rule operation failure from an XML reader that the response parser has positioned on
 * a t:OperationError start element. A single forward loop reads the operation index. Inside the
 * nested Error element it hands each ValidationError to RuleValidationError, which consumes that
 * element from the same shared reader. Results land in the two fields, which are exposed
 * read-only. Parsing stops on the OperationError end tag or on an empty OperationError, leaving
 * the reader there so the caller's next Read moves past it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a rule error.
	/// </summary>
	public class RuleOperationError
	{
    /// <summary>
    /// Stays 0 when the OperationIndex element is missing or its text is empty, so 0 can mean
    /// either "first operation" or "not reported".
    /// </summary>
    private int operationIndex;
    /// <summary>
    /// Starts empty, so ValidationErrors is never null; an error without subrule validation
    /// failures yields an empty list.
    /// </summary>
    private IList<RuleValidationError> validationErrors = new List<RuleValidationError>();

    /// <summary>
    /// Initializes an empty instance of the RuleOperationError class.
    /// </summary>
    public RuleOperationError()
    {
    }

    internal RuleOperationError(XmlTextReader xmlTextReader)
    {
      Parse(xmlTextReader);
    }

    private void Parse(XmlTextReader xmlTextReader)
    {		
      // Each pass examines the current node and then advances one node; the exit test comes after
      // the element handlers so a closing or self-closed OperationError ends parsing.
      while (true)
      {
        if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.OperationIndex) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {		
          string errorValueAsString = xmlTextReader.ReadString();

          if (errorValueAsString != null && errorValueAsString.Length > 0)
          {
            // Parsed with the invariant culture, so the text "3" gives 3 whatever the thread
            // locale; non-numeric text throws FormatException and aborts parsing of the whole
            // response.
            operationIndex = int.Parse(errorValueAsString, CultureInfo.InvariantCulture);
          }
        }
        else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.Error) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          // Walks the Error element's children until its end tag; an empty Error element breaks on
          // the first pass without collecting anything.
          while (true)
          {								
            if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.ValidationError) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
            {
              RuleValidationError ruleValidationError = new RuleValidationError(xmlTextReader);
              validationErrors.Add(ruleValidationError);											
            }

            // RuleValidationError returns with the reader on its own end tag, which fails this
            // test, so the Read below moves to the next sibling.
            if (xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.Error) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
            {	
              if (xmlTextReader.NodeType == XmlNodeType.EndElement || (xmlTextReader.IsEmptyElement == true))
              {					
                break;
              }
            }		
            xmlTextReader.Read();
          }
        }

        if (xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.OperationError) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          if (xmlTextReader.NodeType == XmlNodeType.EndElement || (xmlTextReader.IsEmptyElement == true))
          {
            break;					
          }
        }
      
        xmlTextReader.Read();
      }
    }

    /// <summary>
    /// Gets the index of the rule operation with which the error occurred.
    /// </summary>
    public int OperationIndex
    {
      get { return operationIndex; }
    }

    /// <summary>
    /// Gets the subrule validation errors, if applicable.
    /// </summary>
    public IList<RuleValidationError> ValidationErrors
    {
      get { return validationErrors; }
    }
	}
}
