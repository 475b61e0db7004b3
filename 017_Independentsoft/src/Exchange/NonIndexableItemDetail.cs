/*
 * Holds the details Exchange reports for one item it could not index, filled from an XmlTextReader
 * by the internal constructor and read back through get-only properties. Parse loops over the
 * child elements in the types namespace, matches each by local name and converts its text to the
 * field's type. The enum goes through EnumUtil, the flags through bool.Parse, the count through
 * int.Parse and the time through DateTime.Parse with the invariant culture. Elements that are
 * missing or have empty text leave the field at its default.
 */
using System;
using Independentsoft.Exchange;
using Independentsoft.Exchange.Autodiscover;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Provides an element to describe the error that occurred when the Microsoft Exchange Server service tried to index an item.
	/// </summary>
	public class NonIndexableItemDetail
	{
		/// <summary>
		/// Each field stays at its type default (null, false, 0, the default enum value or
		/// DateTime.MinValue) until Parse finds the matching element.
		/// </summary>
		private ItemId			itemId;
		private ItemIndexError	errorCode;
		private string			errorDescription;
		private bool			isPartiallyIndexed;
		private bool			isPermanentFailure;
		private string			sortValue;
		private int				attemptCount;
		private DateTime		lastAttemptTime;
		private string			additionalInfo;

        /// <summary>
        /// Default constructor.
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
			// Each pass tests the current element's name through the nested else-if chain, so at
			// most one field is read per pass before the reader moves on.
			while (reader.IsStartElement())
			{
				if (reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					itemId = new ItemId(reader, "ItemId");
				}			
				else if (reader.IsStartElement())
				{
					if (reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string value = reader.ReadString();

						// Skipping empty text keeps the default value instead of passing an empty
						// string to EnumUtil.
						if(value != null && value.Length > 0)
						{
							errorCode = EnumUtil.ParseItemIndexError(value);
						}
					}
					else if (reader.IsStartElement())
					{
						if (reader.LocalName == "ErrorDescription" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							errorDescription = reader.ReadString();
						}
						else if (reader.IsStartElement())
						{
							if (reader.LocalName == "IsPartiallyIndexed" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								string value = reader.ReadString();

								if(value != null && value.Length > 0)
								{
									// bool.Parse accepts "true" or "false" in any letter case,
									// with surrounding white space allowed. Any other text throws
									// FormatException.
									isPartiallyIndexed = bool.Parse(value);
								}
							}
							else if (reader.IsStartElement())
							{
								if (reader.LocalName == "IsPermanentFailure" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									string value = reader.ReadString();

									if(value != null && value.Length > 0)
									{
										isPermanentFailure = bool.Parse(value);
									}
								}
								else if (reader.IsStartElement())
								{
									if (reader.LocalName == "SortValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
									{
										sortValue = reader.ReadString();
									}
									else if (reader.IsStartElement())
									{
										if (reader.LocalName == "AttemptCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
										{
											string value = reader.ReadString();

											if(value != null && value.Length > 0)
											{
												// int.Parse uses the current culture: "3" gives 3,
												// while text beyond the Int32 range throws
												// OverflowException.
												attemptCount = int.Parse(value);
											}
										}
										else if (reader.IsStartElement())
										{
											if (reader.LocalName == "LastAttemptTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
											{
												string value = reader.ReadString();

												if(value != null && value.Length > 0)
												{
													// The invariant culture makes the parsed value
													// independent of the machine's regional settings.
													lastAttemptTime = DateTime.Parse(value, CultureInfo.InvariantCulture);
												}
											}
											else if (reader.IsStartElement())
											{
												if (reader.LocalName == "AdditionalInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
												{
													additionalInfo = reader.ReadString();
												}
											}
										}
									}
								}
							}
						}
					}
				}


				// Parsing stops at the closing NonIndexableItemDetail tag or at an empty element.
				// Otherwise Read moves one node forward, and the loop continues only while the
				// reader sits on a start tag.
				if (reader.LocalName == "NonIndexableItemDetail" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.IsEmptyElement)
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		/// <summary>
		/// Gets the item identifier.
		/// </summary>
		public ItemId ItemId
		{
			get{ return itemId; }
		}

		/// <summary>
		/// Gets the error code.
		/// </summary>
		public ItemIndexError ErrorCode
		{
			get{ return errorCode; }
		}

		/// <summary>
		/// Gets the error description.
		/// </summary>
		public string ErrorDescription
		{
			get{ return errorDescription; }
		}

		/// <summary>
		/// Gets whether the Is partially indexed flag.
		/// </summary>
		public bool IsPartiallyIndexed
		{
			get{ return isPartiallyIndexed; }
		}

		/// <summary>
		/// Gets whether the is permanent failure flag.
		/// </summary>
		public bool IsPermanentFailure
		{
			get{ return isPermanentFailure; }
		}

		/// <summary>
		/// Gets the sort value.
		/// </summary>
		public string SortValue
		{
			get{ return sortValue; }
		}

		/// <summary>
		/// Gets the attempt count.
		/// </summary>
		public int AttemptCount
		{
			get{ return attemptCount; }
		}

		/// <summary>
		/// Gets the last attempt time.
		/// </summary>
		public DateTime LastAttemptTime
		{
			// Returns default(DateTime), which is DateTime.MinValue, when no LastAttemptTime text
			// was read.
			get{ return lastAttemptTime; }
		}

		/// <summary>
		/// Gets the additional info.
		/// </summary>
		public string AdditionalInfo
		{
			get{ return additionalInfo; }
		}
	}
}
