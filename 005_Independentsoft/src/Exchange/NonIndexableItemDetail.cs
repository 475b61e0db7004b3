/*
 * Reads one NonIndexableItemDetail element from an XML reader into read-only fields. These are the
 * item's identifier, an index error code, text descriptions, two flags, a sort value, an attempt
 * count and the last attempt time. The reader advances node by node, child elements are matched by
 * local name in the types namespace, and parsing stops on the closing or self-closing
 * NonIndexableItemDetail tag, leaving the reader there. Elements missing from the XML leave their
 * fields at default values: null strings and identifier, false flags, zero count,
 * DateTime.MinValue and the enum's default.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a non-indexable item detail.
	/// </summary>

	public class NonIndexableItemDetail
	{
		private ItemId itemId;
        private ItemIndexError errorCode;
        private string errorDescription;
        private bool isPartiallyIndexed;
        private bool isPermanentFailure;
        private string sortValue;
        private int attemptCount;
        private DateTime lastAttemptTime;
        private string additionalInfo;

		/// <summary>
		/// Initializes a new instance of the NonIndexableItemDetail class.
		/// </summary>

		public NonIndexableItemDetail()
		{
		}

		internal NonIndexableItemDetail(XmlTextReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			do 
			{		
				if (reader.IsStartElement())
				{
					// Matching needs both the local name and the types namespace, so same-named
					// elements in other namespaces are skipped.
					if(reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")	
					{
						itemId = new ItemId(reader, "ItemId");
					}
						    
					else if(reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string tmp = reader.ReadString();
						// Empty text is skipped so the enum keeps its default instead of being
						// parsed.
						if(tmp != null && tmp.Length > 0)
						{
							errorCode = IndexUtil.ParseItemIndexError(tmp);
						}
					}
				    	    
					else if(reader.LocalName == "ErrorDescription" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						errorDescription = reader.ReadString();
					}
				    	    
					else if(reader.LocalName == "IsPartiallyIndexed" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string tmp = reader.ReadString();
						if(tmp != null && tmp.Length > 0)
						{
							// Boolean.Parse accepts only "true" or "false" (in any case, with
							// surrounding whitespace allowed) and throws FormatException on
							// anything else, so a malformed flag aborts the whole parse.
							isPartiallyIndexed = Boolean.Parse(tmp);
						}
					}
				    	    
					else if(reader.LocalName == "IsPermanentFailure" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string tmp = reader.ReadString();
						if(tmp != null && tmp.Length > 0)
						{
							isPermanentFailure = Boolean.Parse(tmp);
						}
					}
				    	    
					else if(reader.LocalName == "SortValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// Kept as raw text; no ordering or format is imposed on it here.
						sortValue = reader.ReadString();
					}
				    	    
					else if(reader.LocalName == "AttemptCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string tmp = reader.ReadString();
						if(tmp != null && tmp.Length > 0)
						{
							// int.Parse throws on non-numeric text or on a value beyond Int32
							// range, for example 2147483648.
							attemptCount = int.Parse(tmp);
						}
					}
				    	    
					else if(reader.LocalName == "LastAttemptTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string tmp = reader.ReadString();
						if(tmp != null && tmp.Length > 0)
						{
							// Unlike the time stamp in NewMailEvent, this uses DateTime.Parse with
							// the invariant culture, which by default converts text carrying a
							// trailing Z or an offset to local time.
							lastAttemptTime = DateTime.Parse(tmp, CultureInfo.InvariantCulture);
						}
					}
				    	    
					else if(reader.LocalName == "AdditionalInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						additionalInfo = reader.ReadString();
					}
				}
				
				// When the reader starts on a self-closing <t:NonIndexableItemDetail/>, the loop
				// ends at once with every field at its default; otherwise it runs until the
				// matching end tag.
				if(reader.LocalName == "NonIndexableItemDetail" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
			}while(true);
		}
		
		/// <summary>
		/// Gets Item Id.
		/// </summary>
        public ItemId ItemId
        {
            get
            {
                return itemId;
            }
        }

		/// <summary>
		/// Gets error code.
		/// </summary>
        public ItemIndexError ErrorCode
		{
			get 
			{
                return errorCode;
			}
		}

		/// <summary>
		/// Gets error description.
		/// </summary>
        public string ErrorDescription
        {
            get 
            {
                return errorDescription;
            }
        }

		/// <summary>
		/// Gets is partially indexed.
		/// </summary>
        public bool IsPartiallyIndexed
        {
            get
            {
                return isPartiallyIndexed;
            }
        }

		/// <summary>
		/// Gets is permanent failure.
		/// </summary>
        public bool IsPermanentFailure
        {
            get
            {
                return isPermanentFailure;
            }
        }
		
		/// <summary>
		/// Gets sort value.
		/// </summary>
        public string SortValue
        {
            get
            {
                return sortValue;
            }
        }

		/// <summary>
		/// Gets attempt count.
		/// </summary>
        public int AttemptCount
        {
            get
            {
                return attemptCount;
            }
        }

		/// <summary>
		/// Gets last attempt time.
		/// </summary>
        public DateTime LastAttemptTime
        {
            get
            {
                return lastAttemptTime;
            }
        }

		/// <summary>
		/// Gets additional info.
		/// </summary>
        public string AdditionalInfo
        {
            get
            {
                return additionalInfo;
            }
        }
    }
}
