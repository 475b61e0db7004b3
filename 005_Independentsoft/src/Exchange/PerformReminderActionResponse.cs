/*
 * Reads an XML response from a stream into server version info, error details, redirect data and a
 * list of item ids. Construction parses the whole stream once, so every value is ready as soon as
 * the object exists. Parsing walks each start element and picks a field by local name and
 * namespace. Only ItemId elements inside a Response element of the Autodiscover namespace are
 * collected.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;    

    public class PerformReminderActionResponse : Response
    {        
        /// <summary>
        /// Starts empty and is filled only while parsing. ItemIds hands out this same list, so
        /// callers share it with the object.
        /// </summary>
        private IList<ItemId> itemIds = new List<ItemId>();

        private PerformReminderActionResponse() : base()
        { 
           
        }

        /// <summary>
        /// Parsing happens here, after the private constructor has run the base initialisation.
        /// </summary>
        internal PerformReminderActionResponse(Stream stream) : this()
        {
            LoadFromXml(stream);
        }       

        private void LoadFromXml(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Ignore makes the reader skip any DOCTYPE instead of throwing on it or expanding it.
            reader.DtdProcessing = DtdProcessing.Ignore;

            while (reader.Read())
            {
                if(reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                    }
                    else if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            // The error is taken from the element text. An empty ErrorCode
                            // leaves the inherited error unchanged.
                            string errorCode = reader.ReadString();

                            if (errorCode != null && errorCode.Length > 0)
                            {
                                error = Enum.ToResponseError(errorCode);
                            }
                        }
                        else if (reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            errorMessage = reader.ReadString();
                        }
                        else if (reader.LocalName == "RedirectTarget" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            string value = reader.ReadString();

                            // Unlike ErrorCode, the value is converted even when the element text
                            // is empty.
                            redirectTarget = Enum.ToRedirectTarget(value);
                        }
                        else if (reader.LocalName == "Action" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            action = reader.ReadString();
                        }
                        else if (reader.LocalName == "Target" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            // ReadInnerXml keeps any child markup as text, where ReadString would
                            // return only character content.
                            target = reader.ReadInnerXml();
                        }
                        else if (reader.LocalName == "Response" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            // An empty Response element has no end tag. Without this check the
                            // inner loop would read on through the rest of the document.
                            if (!reader.IsEmptyElement)
                            {
                                while (reader.Read())
                                {
                                    // ItemId reads its own element from the shared reader, so the
                                    // loop continues from wherever that read stops.
                                    if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        ItemId itemId = new ItemId(reader, "ItemId");

                                        itemIds.Add(itemId);
                                    }
                                    // Stops at the end of Response so the outer loop resumes after
                                    // it. For example, two ItemId elements inside one Response
                                    // give ItemIds a count of 2.
                                    if (reader.LocalName == "Response" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && reader.NodeType == XmlNodeType.EndElement)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }   
        }

        public IList<ItemId> ItemIds
        {
            get
            {
                return itemIds;
            }
        }
    }
}
