/*
 * Turns a MultiStatus reply into one SearchResultRecord per response, copying its status, address
 * and description. Every property from all of a response's propstat entries is flattened into one
 * list. When a property order is given and its length equals that list's count, properties are
 * placed by matching name and namespace; otherwise they keep the order they were received in.
 */
using System;
using System.Collections;

namespace Independentsoft.Webdav.Exchange
{
	public class SearchResult
	{
		private string description;            
        private SearchResultRecord[] record;
        private PropertyName[] propertyOrder;

        public SearchResult()
    	{
			// An empty array lets enumeration and Count work on a result built without a reply.
			record = new SearchResultRecord[0];
		}

		public SearchResult(MultiStatus multiStatus) : this(multiStatus, null)
		{            
		}

        public SearchResult(MultiStatus multiStatus, PropertyName[] propertyOrder)
    	{
            this.propertyOrder = propertyOrder;
			Parse(multiStatus);	           
		}
		
		public IEnumerator GetEnumerator()
		{
			return record.GetEnumerator();
		}

		public SearchResultRecord[] Record
		{
	        get{return this.record;}
		}	
		
		public string Description
		{
	        get{return this.description;}
		}	

		public int Count
		{
			get
			{
				if(record == null)
				{
					return 0;
				}
				else
				{
					return record.Length;
				}
			}
		}    	

		private void Parse(MultiStatus multiStatus)
		{
			description = multiStatus.Description;

			Exchange.Response[] responses = multiStatus.Response;

			record = new SearchResultRecord[responses.Length]; 

			for(int i = 0; i < responses.Length; i++)
			{
				record[i] = new SearchResultRecord();
				record[i].Status = responses[i].Status;
				record[i].Address = responses[i].HRef;
				record[i].Description = responses[i].Description;

                ArrayList propertyList = new ArrayList();
                PropStat[] propertyStats = responses[i].PropStat;

				// Properties from every propstat block are merged, whatever each block's status.
				for(int j = 0; j < propertyStats.Length; j++)
				{
					Property[] properties = propertyStats[j].Prop.Property;

					for(int k = 0; k < properties.Length; k++)
					{
                        propertyList.Add(properties[k]);
					}
				}        


				record[i].Property = new Property[propertyList.Count];

                // Reordering needs exactly matching counts: for example, 3 requested names against
                // 4 returned properties falls back to received order.
                if(propertyOrder != null && propertyOrder.Length == propertyList.Count)
                { 
					for(int j = 0; j < propertyOrder.Length; j++)
					{
                        if(propertyOrder[j] != null)
                        {
                            string propertyName = propertyOrder[j].Name;
                            string propertyNamespace = propertyOrder[j].Namespace;
                            // The requested name is rewritten by a fixed substring replacement
                            // before it is compared with the returned names.
                            propertyName = propertyName.Replace(StringLookup.hgy(18524), StringLookup.hgy(163160));

						    for(int k = 0; k < propertyList.Count; k++)
						    {
							    Property tempProperty = (Property)propertyList[k];
                                if(propertyName == tempProperty.Name && propertyNamespace == tempProperty.Namespace)
                                {
                                    // The first match wins; if no property matches, slot j stays
                                    // null.
                                    record[i].Property[j] = tempProperty;
                                    break;
                                }
						    }
                        }
                        else
                        { 
                            // A null entry in the order takes the property at the same position in
                            // received order.
                            record[i].Property[j] = (Property)propertyList[j];      
                        }
					}
                }  
                else
                {
                    for(int j = 0; j < propertyList.Count; j++)
                    {
                        record[i].Property[j] = (Property)propertyList[j];      
                    }
                }    
			}
		}
	}
}
