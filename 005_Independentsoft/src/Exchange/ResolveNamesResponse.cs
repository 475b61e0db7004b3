/*
 * Turns a ResolveNames reply stream into an object in one forward pass over the XML. The pass
 * fills base-class fields (server version, response class, code and messages), the paging
 * attributes of ResolutionSet, and a list of Resolution objects, each of which reads its own
 * element from the shared reader. The constructor runs the parse, so an instance is complete once
 * built and nothing is read later.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents ResolveNames response object.
	/// </summary>
	public class ResolveNamesResponse : Response
	{
		private int indexedPagingOffset;
		private int numeratorOffset;
		private int absoluteDenominator;
		private bool includesLastItemInRange;
		private int totalItemsInView;
		/// <summary>
		/// Created at construction, so Resolutions is never null; it stays empty when the reply has
		/// no Resolution elements.
		/// </summary>
		private IList<Resolution> resolutions = new List<Resolution>();
		
		/// <summary>
		/// Private, so instances come only from the internal stream constructor.
		/// </summary>
		private ResolveNamesResponse()
		{
		}

		internal ResolveNamesResponse(Stream stream)
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// Setting the resolver to null stops the reader from fetching external DTDs or
			// entities named in the reply.
			reader.XmlResolver = null;

            while (reader.Read())
			{
                if (reader.IsStartElement() && reader.LocalName == (("ServerVersionInfo")) && reader.NamespaceURI == Tags.typesNamespace)
				{
					serverVersionInfo = new ServerVersionInfo(reader);
					continue;
				}

                if (reader.IsStartElement() && reader.LocalName == (("ResolveNamesResponse")) && reader.NamespaceURI == Tags.messagesNamespace)
				{
					string responseClassText = reader.GetAttribute(("ResponseClass"));

					// A missing or empty ResponseClass attribute leaves the response class at its
					// default.
					if(responseClassText != null && responseClassText.Length > 0)
					{
						responseClass = Enum.GetResponseClass(responseClassText);
					}

					// Walks the children of ResolveNamesResponse until its end tag, or stops at
					// once if the element is self-closing; the outer Read loop then carries on
					// with any later nodes.
					while(true)
					{
						if (reader.IsStartElement() && reader.LocalName == (("DescriptiveLinkKey")) && reader.NamespaceURI == Tags.messagesNamespace)
						{
							// ReadString returns the element's text and moves the reader to its
							// end tag.
							descriptiveLinkKey = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == (("ResponseCode")) && reader.NamespaceURI == Tags.messagesNamespace)
						{
							string responseCodeText = reader.ReadString();
							responseCode = Enum.GetResponseCode(responseCodeText);
						}
						else if (reader.IsStartElement() && reader.LocalName == (("MessageText")) && reader.NamespaceURI == Tags.messagesNamespace)
						{
							messageText = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == (("MessageXml")) && reader.NamespaceURI == Tags.messagesNamespace)
						{
							// Keeps the child markup as a raw string rather than parsing it.
							messageXml = reader.ReadInnerXml();
						}
						else if (reader.IsStartElement() && reader.LocalName == (("ResolutionSet")) && reader.NamespaceURI == Tags.messagesNamespace)
						{
							// Each paging attribute is optional, and an absent or empty one leaves
							// 0 or false; int.Parse throws on non-numeric text and bool.Parse
							// accepts only true or false in any letter case. Example: a
							// ResolutionSet with TotalItemsInView 2, IncludesLastItemInRange true
							// and two Resolution children gives TotalItemsInView 2,
							// IncludesLastItemInRange true, both offsets and the denominator 0,
							// and two entries in Resolutions.
							string trueFalse = reader.GetAttribute(("IndexedPagingOffset"));
									
							if(trueFalse != null && trueFalse.Length > 0)
							{
								indexedPagingOffset = int.Parse(trueFalse);
							}
									
							trueFalse = reader.GetAttribute(("NumeratorOffset"));

							if(trueFalse != null && trueFalse.Length > 0)
							{
								numeratorOffset = int.Parse(trueFalse);
							}
										
							trueFalse = reader.GetAttribute(("AbsoluteDenominator"));

							if(trueFalse != null && trueFalse.Length > 0)
							{
								absoluteDenominator = int.Parse(trueFalse);
							}
										
							trueFalse = reader.GetAttribute(("IncludesLastItemInRange"));

							if(trueFalse != null && trueFalse.Length > 0)
							{
								includesLastItemInRange = bool.Parse(trueFalse);
							}
										
							trueFalse = reader.GetAttribute(("TotalItemsInView"));

							if(trueFalse != null && trueFalse.Length > 0)
							{
								totalItemsInView = int.Parse(trueFalse);
							}
									
							while(true)
							{
		                        if (reader.IsStartElement() && reader.LocalName == (("Resolution")) && reader.NamespaceURI == Tags.typesNamespace)
								{
									Resolution resolution = new Resolution(reader);
									resolutions.Add(resolution);
								}
		                        // Checked after a Resolution has been read, since Resolution
		                        // leaves the reader on its own end tag; a self-closing
		                        // ResolutionSet ends the loop with no entries.
		                        if (reader.LocalName == (("ResolutionSet")) && reader.NamespaceURI == Tags.messagesNamespace)
								{
									if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
									{
										break; 
									}
								}

		                        reader.Read();
							}
						}

		                if (reader.LocalName == (("ResolveNamesResponse")) && reader.NamespaceURI == Tags.messagesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break; 
							}
						}

		                reader.Read();
					}
				}
			}
		}

        /// <summary>
        /// Gets the index to reference this returned set of items in a subsequent range query.
        /// </summary>
		public int IndexedPagingOffset 
		{
			get
			{
				return indexedPagingOffset;
			}
		}
		
        /// <summary>
        /// Gets the relative begin point in the set, as estimated by the logic that returns this attribute.
        /// </summary>
		public int NumeratorOffset 
		{
			get
			{
				return numeratorOffset;
			}
		}
		
        /// <summary>
        /// Gets the absolute end point in the set, as estimated by the logic that returns this attribute.
        /// </summary>
		public int AbsoluteDenominator 
		{
			get
			{
				return absoluteDenominator;
			}
		}
		
        /// <summary>
        /// Gets whether all matches fall within the specified range. If IncludesLastItemInRange is false, there might be more possible matches beyond this range.
        /// </summary>
		public bool IncludesLastItemInRange 
		{
			get
			{
				return includesLastItemInRange;
			}
		}
		
        /// <summary>
        /// Gets the total number of possible matches.
        /// </summary>
		public int TotalItemsInView 
		{
			get
			{
				return totalItemsInView;
			}
		}

        /// <summary>
        /// Gets the list of resolution objects.
        /// </summary>
		public IList<Resolution> Resolutions 
		{
			get
			{
				return resolutions;
			}
		}
	}
}
