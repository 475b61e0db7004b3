/*
 * Turns a multistatus reply into an array of replicated resources, one per response, copying its
 * change type, description, href and status. Each resource also gets the properties from all of
 * its propstat blocks, flattened into one list. When a property order of matching length is
 * supplied, properties are placed into that order by name and namespace. Enumeration and Count
 * both read the same array.
 */
using System;
using System.Collections;

namespace Independentsoft.Webdav.Exchange.Replication
{
	public class Manifest
	{
		private string contentState;
		private string description;
		private ReplicatedResource[] replicatedResource;
		private PropertyName[] propertyOrder;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Manifest()
		{
			// Starts empty so enumeration yields nothing instead of failing on a missing array.
			replicatedResource = new ReplicatedResource[0];
		}

		/// <param name="multiStatus">For internal use only.</param>
		public Manifest(MultiStatus multiStatus) : this(multiStatus, null)
		{
		}

		/// <param name="multiStatus">For internal use only.</param>
		/// <param name="propertyOrder">For internal use only.</param>
		public Manifest(MultiStatus multiStatus, PropertyName[] propertyOrder)
		{
			// Must be assigned before ParseResponse, which reads it to arrange properties.
			this.propertyOrder = propertyOrder;
			ParseResponse(multiStatus);
		}

		public IEnumerator GetEnumerator()
		{
			return replicatedResource.GetEnumerator();
		}

		public ReplicatedResource[] ReplicatedResource
		{
			get
			{
				return replicatedResource;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
		}

		public string ContentState
		{
			get
			{
				return contentState;
			}
		}

		public int Count
		{
			get
			{
				if (replicatedResource == null)
				{
					return 0;
				}
				
				return replicatedResource.Length;
			}
		}

		private void ParseResponse(MultiStatus multiStatus)
		{
			contentState = multiStatus.ContentState;
			description = multiStatus.Description;

            Response[] responsesArray = multiStatus.Response;
			replicatedResource = new ReplicatedResource[responsesArray.Length];

			for (int k=0; k<responsesArray.Length; k++)
			{
				replicatedResource[k] = new ReplicatedResource();

				PropStat[] propStatArray = responsesArray[k].PropStat;

				// Gathers properties across every propstat of this response in document order;
				// propstats holding 2 and 1 properties give 3 entries.
				ArrayList propList = new ArrayList();

				for (int i=0; i<propStatArray.Length; i++)
				{
					Property[] propArray = propStatArray[i].Prop.Property;

					for (int j=0; j<propArray.Length; j++)
					{
						propList.Add(propArray[j]);
					}
				}

				replicatedResource[k].ChangeType = responsesArray[k].ChangeType;
				replicatedResource[k].Description = responsesArray[k].Description;
				replicatedResource[k].Address = responsesArray[k].HRef;
				replicatedResource[k].Status = responsesArray[k].Status;
				replicatedResource[k].Property = new Property[propList.Count];

				// The order is used only when its length equals the property count; otherwise
				// document order is kept.
				if (propertyOrder == null || propertyOrder.Length != propList.Count)
				{
					for (int i=0; i<propList.Count; i++)
					{
						replicatedResource[k].Property[i] = (Property)propList[i];
					}
				}
				else
				{
					for (int i=0; i<propertyOrder.Length; i++)
					{
						if (propertyOrder[i] != null)
						{
							// The first property matching both name and namespace fills slot i; if
							// none matches, the slot stays null.
							for (int j=0; j<propList.Count; j++)
							{
								Property property = (Property)propList[j];

								if (propertyOrder[i].Name == property.Name && propertyOrder[i].Namespace == property.Namespace)
								{
									replicatedResource[k].Property[i] = property;
									break;
								}
							}
						}
						else
                        {
							// A null order entry takes the property at the same position in
							// document order.
							replicatedResource[k].Property[i] = (Property)propList[i];
						}
					}
				}
			}
		}
	}
}
