using System.Xml;


namespace Independentsoft.Exchange
{	
	///	<summary>	
	///	Represents mailbox item count and size.	
	///	</summary>	
	public class MailboxStatisticsItem 
	{
		string mailboxId ;
		string displayName ;
		int itemCount ;
		long size ;


		///	<summary>	
		///	Creates a new MailboxStatisticsItem.	
		///	</summary>	
		public MailboxStatisticsItem()
		{			
		}

		internal MailboxStatisticsItem( XmlTextReader reader)
		{			
			Parse(reader);
		}

		/// <summary>
		/// Scans forward from the reader's current node until the closing or empty MailboxStat
		/// element in the types namespace, so the reader is left on that element for the caller.
		/// Unknown elements are passed over one node at a time.
		/// </summary>
		void Parse( XmlTextReader reader)
		{	
			while (true)
			{				
				if(reader.IsStartElement() && reader.LocalName == Constants.MailboxId && reader.NamespaceURI == Constants.Types)
				{					
					mailboxId = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.DisplayName && reader.NamespaceURI == Constants.Types)
				{					
					displayName = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.MailboxItemCount && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					// An empty or missing count leaves the field at zero rather than failing.
					// int.Parse uses the current culture and throws on text that is not a whole
					// number or exceeds Int32.
					if(val != null && val.Length > 0)
					{
						itemCount = int.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == Constants.Size && reader.NamespaceURI == Constants.Types)
				{					
					string val = reader.ReadString();
					
					if(val != null && val.Length > 0)
					{
						size = long.Parse(val);
					}
				}

				// This test runs after the branches above, so an empty MailboxStat element ends
				// the loop at once. ReadString has already moved the reader past each value, which
				// is why the check is not in an else.
				if(reader.LocalName == Constants.MailboxStat && reader.NamespaceURI == Constants.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}		
		}

		/// <summary>
		/// Returns the DisplayName.
		///	</summary>	
		///	<return>The DisplayName.</return>	
		public override string ToString()
		{
			// Falls back to the type name when no display name was read.
			if(displayName != null)
			{
				return displayName;
			}
			
			return base.ToString ();
		}
		//----------------------------------------------
		///	<summary>	
		///	Gets a value that represents the mailbox identifier.
		///	</summary>	
		public string MailboxId
		{			
			get
			{				
				return mailboxId;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	Gets a value that represents the mailbox's display name.
		///	</summary>	
		public string DisplayName
		{			
			get
			{				
				return displayName;			
			}		
		}
		//----------------------------------------------
		///	<summary>	
		///	A number that represents the number of items in the mailbox.
		///	</summary>	
		public int ItemCount
		{			
			get
			{				
				return itemCount;			
			}		
		}        
        //----------------------------------------------
        ///	<summary>	
		///	A number that represents the size, in bytes, of the mailbox.
		///	</summary>	
		public long Size
		{			
			get
			{				
				return size;			
			}		
		}
		//----------------------------------------------
	}
}
