/*
 * Declares the post-specific property paths and builds one shared list: the inherited item paths
 * followed by these eight. The list is built once in the static constructor, and callers only ever
 * receive copies of it.
 */
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Exchange
{
	public class PostPropertyPath : ItemPropertyPath
	{
		public static readonly UnindexedPropertyPath ConversationIndex = new UnindexedPropertyPath("post:ConversationIndex");
		public static readonly UnindexedPropertyPath ConversationTopic = new UnindexedPropertyPath("post:ConversationTopic");
		public static readonly UnindexedPropertyPath From = new UnindexedPropertyPath("post:From");
		public static readonly UnindexedPropertyPath InternetMessageId = new UnindexedPropertyPath("post:InternetMessageId");
		public static readonly UnindexedPropertyPath IsRead = new UnindexedPropertyPath("post:IsRead");
		public static readonly UnindexedPropertyPath PostedTime = new UnindexedPropertyPath("post:PostedTime");
		public static readonly UnindexedPropertyPath References = new UnindexedPropertyPath("post:References");
		public static readonly UnindexedPropertyPath Sender = new UnindexedPropertyPath("post:Sender");

        /// <summary>
        /// Filled only by the static constructor and never handed out directly.
        /// </summary>
        private static IList<PropertyPath> allPropertyPaths;

        internal PostPropertyPath() : base()
        {
        }

        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list is built on every read, so callers can change the result without
                // touching the shared list; with N item paths it holds N + 8 entries.
                IList<PropertyPath> list = new List<PropertyPath>();

                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    list.Add(allPropertyPaths[i]);
                }

                return list;
            }
        }

        static PostPropertyPath()
        {
            allPropertyPaths = new List<PropertyPath>();

            // The inherited item paths go in first, so they lead the combined list.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            // Static field initializers run before this body, so none of these fields is null
            // here.
            allPropertyPaths.Add(ConversationIndex);
            allPropertyPaths.Add(ConversationTopic);
            allPropertyPaths.Add(From);
            // The list order differs from the declaration order: IsRead and PostedTime come before
            // InternetMessageId.
            allPropertyPaths.Add(IsRead);
            allPropertyPaths.Add(PostedTime);
            allPropertyPaths.Add(InternetMessageId);
            allPropertyPaths.Add(References);
            allPropertyPaths.Add(Sender);
        }
    }
}
