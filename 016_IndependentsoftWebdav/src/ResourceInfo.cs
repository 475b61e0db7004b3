/*
 * Holds one resource's address and its property collection; the address can be replaced freely,
 * while the collection is created with the object and only its contents can change.
 */
using System.Xml.XPath;

namespace Independentsoft.Webdav
{
	public class ResourceInfo
	{						    
		private	string				    address;		
		private PropertyCollection			properties						    = new PropertyCollection();

		public ResourceInfo()
		{

		}				

		public string Address
		{
			set
			{
				address = value;
			}
			get
			{
				return address;
			}
		}		

        public PropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }        
    }
}
