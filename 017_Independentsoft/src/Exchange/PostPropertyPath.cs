/*
 * Defines property paths for post items and a combined list of every path that applies to a post.
 * The static constructor builds a private list once: the inherited item paths first, then the
 * eight post paths in declaration order. AllPropertyPaths hands out a new copy of that list on
 * each read, so callers cannot change the shared list.
 */
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Exchange
{
	public class PostPropertyPath : ItemPropertyPath
	{
		public static readonly UnindexedPropertyPath ConversationIndex = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x00710102");
		public static readonly UnindexedPropertyPath ConversationTopic = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x0070001F");
		public static readonly UnindexedPropertyPath From = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x0C1A001F");
		public static readonly UnindexedPropertyPath InternetMessageId = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x1035001F");
		public static readonly UnindexedPropertyPath IsRead = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x0E69000B");
		public static readonly UnindexedPropertyPath PostedTime = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x3008000C");
		/// <summary>
		/// Unlike the other paths, this URI uses the named-property form, a property-set GUID plus
		/// an id, instead of a proptag.
		/// </summary>
		public static readonly UnindexedPropertyPath References = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/853B001F");
		public static readonly UnindexedPropertyPath Sender = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x0c1f001f");

		private static IList<PropertyPath> innerAllPropertyPaths = null;

		/// <summary>
		/// Static field initializers run before this body, so the eight constants are already
		/// non-null when they are appended.
		/// </summary>
		static PostPropertyPath()
		{
			innerAllPropertyPaths = new List<PropertyPath>();

			for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
			{
				innerAllPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
			}

            innerAllPropertyPaths.Add(ConversationIndex);        
            innerAllPropertyPaths.Add(ConversationTopic);
            innerAllPropertyPaths.Add(From);
            innerAllPropertyPaths.Add(InternetMessageId);
            innerAllPropertyPaths.Add(IsRead);
            innerAllPropertyPaths.Add(PostedTime);
            innerAllPropertyPaths.Add(References);
            innerAllPropertyPaths.Add(Sender);  
		}
		
		/// <summary>
		/// Internal, so only code in this assembly can create instances; every member is static
		/// anyway.
		/// </summary>
		internal PostPropertyPath()
		{
		}

        /// <summary>
        /// The new modifier hides the base static property, so reading it through ItemPropertyPath
        /// returns only the item paths.
        /// </summary>
        public static new IList<PropertyPath> AllPropertyPaths
		{
			get
			{
                // A fresh list is built on every get, so adding to or removing from the result
                // leaves innerAllPropertyPaths unchanged.
                IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

                for (int i = 0; i < innerAllPropertyPaths.Count; i++)
                {
                    allPropertyPaths.Add(innerAllPropertyPaths[i]);
                }

                return allPropertyPaths;
			}
		}
	}
}
