/*
 * Holds one drive's data as settable properties: its identity, type, owner, quota, timestamps and
 * web address, plus lists of items, nested drives, permissions, special items, subscriptions,
 * followed groups and bundle threads and conversations, and it has no behavior of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using Newtonsoft.Json;
using Independentsoft.Graph.Drives.Recents;
using Independentsoft.Graph.Drives.Special;

namespace Independentsoft.Graph.Drives
{
    /// <include file='Documentation\Drives.xml' path='docs/class[@name="Drive"]/*' />
    [JsonObject(MemberSerialization.OptIn)]
    public class Drive
    {
		public string Id{ get; set;}
		public DateTimeOffset CreatedDateTime{ get; set;}
		public string Description{ get; set;}
		public string DriveType{ get; set;}
		/// <summary>
		/// The creator is a single UserIdentity, while LastModifiedBy below is a UserIdentitySet,
		/// so the two are read differently.
		/// </summary>
		public Users.UserIdentity CreatedBy{ get; set;}
		public Users.UserIdentitySet LastModifiedBy{ get; set;}
		public DriveOwner Owner{  get; set; }
		public DriveQuota Quota{ get; set;}
		public DateTimeOffset LastModifiedDateTime{ get; set;}
		public string Name{ get; set;}
		public List<Drives.Item.DriveItem> Items{ get; set;}
		/// <summary>
		/// Nests further Drive objects of the same type inside this one.
		/// </summary>
		public List<Drive> List{ get; set;}
		public List<Shares.Permission> Permissions{ get; set;}
		public Root Root{ get; set;}
		public List<Special.SpecialDriveItem> Specials{ get; set;}
		public List<Subscription> Subscriptions{ get; set;}
		public List<Group> Following{ get; set;}
		public string WebUrl{ get; set;}
        public string TemplateType { get; set; }
        public List<ConversationThread.Thread> BundleThreads { get; set; }
        public List<ConversationThread.ConversationThread> BundleConversations { get; set; }
    }
}
