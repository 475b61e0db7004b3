/*
 * Defines the property paths for distribution list items. The static constructor builds a single
 * list holding every item path followed by FileAs and Members.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class DistributionListPropertyPath : ItemPropertyPath
	{         
		public static readonly UnindexedPropertyPath FileAs = new UnindexedPropertyPath("distribution-list:file-as");
		public static readonly UnindexedPropertyPath ContactSource = new UnindexedPropertyPath("distribution-list:contact-source");
        public static readonly UnindexedPropertyPath Members = new UnindexedPropertyPath("distribution-list:members");
        
        private static IList<PropertyPath> allPropertyPaths;
		
		static DistributionListPropertyPath()
		{
			// Item paths are copied first, so they come before the distribution-list paths.
			allPropertyPaths = new List<PropertyPath>();
			
			for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i = i + 1)
			{
				allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
			}

			allPropertyPaths.Add(FileAs);
			allPropertyPaths.Add(Members);
		}

	    internal DistributionListPropertyPath()
	    {
			
	    }

		public static IList<PropertyPath> AllPropertyPaths 
		{
			get 
			{
                // Returns a new copy on every call, so callers can add or remove entries without
                // changing the shared static list.
                IList<PropertyPath> paths = new List<PropertyPath>();
				
				for (int i = 0; i < allPropertyPaths.Count; i = i + 1)
				{
					paths.Add(allPropertyPaths[i]);
				}
								
				return paths;
			}
		}
    }
}
