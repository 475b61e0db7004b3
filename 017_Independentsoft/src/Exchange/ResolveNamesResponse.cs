/*
 * Builds a name-resolution result from a response stream in a single forward pass over the XML.
 * The constructor hands the stream to Parse. Parse reads ServerVersionInfo wherever it appears.
 * Inside ResponseMessages it fills the status fields shared with Response, then reads each
 * ResolutionSet's paging attributes and collects its Resolution children. The read-only properties
 * expose the results afterwards, and any attribute that is absent leaves its field at zero or
 * false.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class ResolveNamesResponse : Response
	{
		private int indexedPagingOffset;
		private int numeratorOffset;
		private int absoluteDenominator;
		private bool includesLastItemInRange;
		private int totalItemsInView;
		/// <summary>
		/// Initialized here so Resolutions is never null. It stays empty when no Resolution
		/// elements occur, and it collects entries from every ResolutionSet in the stream.
		/// </summary>
		private IList<Resolution> resolutions = new List<Resolution>();

		private ResolveNamesResponse()
		{
		}

		internal ResolveNamesResponse(Stream stream)
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			string isAttributeValue = null;
			string indexedPagingOffsetAttributeValue = null;
			string totalItemsInViewAttributeValue = null;
			string absoluteDenominatorAttributeValue = null;
			string numeratorOffsetAttributeValue = null;

			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver, the reader does not fetch external resources such as DTDs that the
			// document refers to.
			reader.XmlResolver = null;

			while(reader.Read())
			{
				// ServerVersionInfo sits in the header, outside ResponseMessages, so it is read in
				// the outer loop.
				if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);	
				}
				else if(reader.IsStartElement() && reader.LocalName == "ResponseMessages" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{					
					string responseClassAttribute = reader.GetAttribute("ResponseClass");

					if(responseClassAttribute != null && responseClassAttribute.Length > 0)
					{
						responseClass = Enums.GetResponseClass(responseClassAttribute);
					}
					
					// The loop begins on the ResponseMessages start tag itself and moves one node
					// per pass. It stops at the matching end tag, or at once when the element is
					// empty. ReadString and ReadInnerXml move the reader past the element they
					// consume.
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							message = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							string value = reader.ReadString();
							responseCode = EnumUtil.ParseResponseCode(value);
						}
						else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							descriptiveLinkKey = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							xmlMessage = reader.ReadInnerXml();
						}
						else if(reader.IsStartElement() && reader.LocalName == "ResolutionSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{											
							indexedPagingOffsetAttributeValue = reader.GetAttribute("IndexedPagingOffset");
							numeratorOffsetAttributeValue = reader.GetAttribute("NumeratorOffset");
							absoluteDenominatorAttributeValue = reader.GetAttribute("AbsoluteDenominator");					
							isAttributeValue = reader.GetAttribute("IncludesLastItemInRange");
							totalItemsInViewAttributeValue = reader.GetAttribute("TotalItemsInView");

							// A missing or empty attribute keeps the earlier value, so a later
							// ResolutionSet overwrites only what it supplies. For example,
							// IndexedPagingOffset="25" sets the field to 25, while non-numeric
							// text makes int.Parse throw a FormatException that nothing here
							// catches.
							if(indexedPagingOffsetAttributeValue != null && indexedPagingOffsetAttributeValue.Length > 0)
							{
								indexedPagingOffset = int.Parse(indexedPagingOffsetAttributeValue);
							}

							if(numeratorOffsetAttributeValue != null && numeratorOffsetAttributeValue.Length > 0)
							{
								numeratorOffset = int.Parse(numeratorOffsetAttributeValue);
							}

							if(absoluteDenominatorAttributeValue != null && absoluteDenominatorAttributeValue.Length > 0)
							{
								absoluteDenominator = int.Parse(absoluteDenominatorAttributeValue);
							}

							if(isAttributeValue != null && isAttributeValue.Length > 0)
							{
								// bool.Parse accepts "true" or "false" in any letter case and
								// throws on other text.
								includesLastItemInRange = bool.Parse(isAttributeValue);
							}

							if(totalItemsInViewAttributeValue != null && totalItemsInViewAttributeValue.Length > 0)
							{
								totalItemsInView = int.Parse(totalItemsInViewAttributeValue);
							}
							
							// This scans the ResolutionSet's descendants until its end tag, or
							// stops immediately if the ResolutionSet is self-closing, so the outer
							// loop resumes on that node.
							while(true)
							{
								if(reader.IsStartElement() && reader.LocalName == "Resolution" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									// The Resolution constructor reads from the same reader, so
									// the check below sees wherever it left the position.
									Resolution resolution = new Resolution(reader);
									resolutions.Add(resolution);
								}

								if(reader.LocalName =="ResolutionSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									if(reader.NodeType == XmlNodeType.EndElement)
									{
										break;
									}
									else if(reader.IsEmptyElement)
									{
										break;
									}							
								}

								reader.Read();
							}							
						}
						
						// After the ResolutionSet loop breaks, the current node is the
						// ResolutionSet end tag, which does not match here, so Read moves on to
						// the next node.
						if(reader.LocalName == "ResponseMessages" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							if(reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							else if(reader.IsEmptyElement)
							{
								break;
							}							
						}

						reader.Read();
					}								
				}													
			}
		}
			
		public int IndexedPagingOffset
		{
			get{ return indexedPagingOffset; }
		}		
		
		public int NumeratorOffset
		{
			get{ return numeratorOffset; }
		}		

		public int AbsoluteDenominator
		{
			get{ return absoluteDenominator; }
		}		

		public bool IncludesLastItemInRange
		{
			get{ return includesLastItemInRange; }
		}				

		public int TotalItemsInView
		{
			get{ return totalItemsInView; }
		}		

		/// <summary>
		/// Returns the internal list itself, so changes made by callers alter this response's
		/// resolutions.
		/// </summary>
		public IList<Resolution> Resolutions
		{
			get{ return resolutions; }
		}
	}
}
