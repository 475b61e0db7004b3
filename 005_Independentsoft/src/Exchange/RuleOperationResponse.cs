/*
 * Builds a rule operation response by streaming an XML reply through an XmlTextReader. It fills
 * fields declared in the base Response: server version, response class and code, message, link key
 * and message XML. Each OperationError found is added to a list that Errors exposes. The
 * constructor runs Parse once, so the object holds only what that single pass found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a rule operation reponse.
	/// </summary>
	public class RuleOperationResponse : Response
	{       
    /// <summary>
    /// Initialized at declaration, so Errors is an empty list rather than null when the reply has
    /// no OperationErrors element.
    /// </summary>
    private IList<RuleOperationError> errors = new List<RuleOperationError>();

    private RuleOperationResponse()
      : base()
    {
    }

    internal RuleOperationResponse(Stream stream)
    {
      // Parse keeps reading until XmlTextReader.Read returns false, so the stream is consumed to
      // its end.
      Parse(stream);
    }
	
    private void Parse(Stream stream)
    {
      string responseCode = null;

      XmlTextReader xmlTextReader = new XmlTextReader(stream);
      // With no resolver, the reader does not fetch external DTDs or entities named in the reply.
      xmlTextReader.XmlResolver = null;

      while (xmlTextReader.Read())
      {
        // Elements are matched on local name and namespace URI together, with each expected name
        // taken from an enum member's name via Enum.GetName.
        if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.ServerVersionInfo) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
        {
          serverVersionInfo = new ServerVersionInfo(xmlTextReader);
        }
        else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.UpdateInboxRulesResponse) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
        {
          // A missing or empty ResponseClass attribute leaves responseStatus at whatever value it
          // already had.
          string outlookResponseCode = xmlTextReader.GetAttribute("ResponseClass");
          
          if (outlookResponseCode != null && outlookResponseCode.Length > 0)
          {
            responseStatus = Utility.ParseOutlookResponseCodeType(outlookResponseCode);
          }

          // Starts on the UpdateInboxRulesResponse start tag and walks its content until the
          // matching end tag, or exits at once if the element is self-closing.
          while (true)
          {
            if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.Message) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
            {
              this.message = xmlTextReader.ReadString();
            }
            else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.ResponseCode) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
            {
              // The raw text is kept in the local variable, and only the parsed value is stored on
              // the object.
              responseCode = xmlTextReader.ReadString();
              this.responseCode = Utility.ParseResponseCode(responseCode);
            }
            else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.DescriptiveLinkKey) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
            {
              descriptiveLinkKey = xmlTextReader.ReadString();
            }
            else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.MessageXml) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
            {
              // ReadInnerXml returns the element's inner markup as a string and moves the reader
              // past the element.
              this.messageXml = xmlTextReader.ReadInnerXml();
            }
            else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.OperationErrors) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
            {
              // Walks the OperationErrors content until its end tag is reached, or stops at once
              // when OperationErrors is self-closing.
              while (true)
              {				
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.OperationError) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.t))
                {
                  // The error's constructor reads from the shared reader, so where it leaves the
                  // reader decides what the next checks see.
                  RuleOperationError ruleOperationError = new RuleOperationError(xmlTextReader);
                  errors.Add(ruleOperationError);
                }

                if (xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.OperationErrors) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
                {
                  if (xmlTextReader.NodeType == XmlNodeType.EndElement || (xmlTextReader.IsEmptyElement == true))
                  {
                    break;
                  }
                }			
          
                xmlTextReader.Read();
              }
            }

            // This end check runs in the same pass as the branches above, on the node where they
            // left the reader.
            if (xmlTextReader.LocalName == Enum.GetName(typeof(XmlElementNames), XmlElementNames.UpdateInboxRulesResponse) && xmlTextReader.NamespaceURI == Enum.GetName(typeof(Namespace), Namespace.m))
            {
              if (xmlTextReader.NodeType == XmlNodeType.EndElement || (xmlTextReader.IsEmptyElement == true))
              {
                break;
              }
            }

            xmlTextReader.Read();
          }
        }
      }
    } 
    
    /// <summary>
    /// Gets the rule operation errors.
    /// </summary>
    public IList<RuleOperationError> Errors
    {
      // Returns the live list, not a copy, so callers can change the parsed errors.
      get { return errors; }
    }	
	}
}
