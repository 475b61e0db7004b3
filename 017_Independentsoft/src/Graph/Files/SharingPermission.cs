/*
 * Holds one permission on a shared item as read from JSON: who it was granted to, any invitation
 * or sharing link behind it, where it was inherited from, its roles and its expiry. The internal
 * constructor reads each key in turn and builds SharingInvitation, SharingLink, ItemReference and
 * IdentitySet objects for the nested values that are present, leaving those references null
 * otherwise. The parameterless constructor leaves strings and references null but both lists
 * empty, because they are created at declaration.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using Independentsoft.Graph;

namespace Independentsoft.Graph.Files
{
    public class SharingPermission
    {
        private readonly string id;
        private readonly IdentitySet grantedTo;
        /// <summary>
        /// Created at declaration, so the list is never null; the getter hands out this same
        /// mutable list.
        /// </summary>
        private readonly IList<IdentitySet> grantedToIdentities = new List<IdentitySet>();
        private readonly ItemReference inheritedFrom;
        private readonly SharingInvitation invitation;
        private readonly SharingLink link;
        private readonly IList<PermissionType> roles = new List<PermissionType>();
        private readonly string shareId;
        private readonly DateTime expirationTime;
        private readonly bool hasPassword;

        public string Id
        {
            get { return id; }
        }

        public IdentitySet GrantedTo
        {
            get { return grantedTo; }
        }

        public IList<IdentitySet> GrantedToIdentities
        {
            get { return grantedToIdentities; }
        }

        public ItemReference InheritedFrom
        {
            get { return inheritedFrom; }
        }

        public SharingInvitation Invitation
        {
            get { return invitation; }
        }

        public SharingLink Link
        {
            get { return link; }
        }

        public IList<PermissionType> Roles
        {
            get { return roles; }
        }

        public string ShareId
        {
            get { return shareId; }
        }

        public DateTime ExpirationTime
        {
            get { return expirationTime; }
        }

        public bool HasPassword
        {
            get { return hasPassword; }
        }

        public SharingPermission()
        {
        }

        internal SharingPermission(JsonObject e)
        {
            id = e.GetStringValue("id");

            JsonObject grantedToObject = e.GetObjectValue("grantedTo");

            if (grantedToObject != null)
            {
                grantedTo = new IdentitySet(grantedToObject);
            }

            foreach (JsonValue item in e.GetArrayValues("grantedToIdentities"))
            {
                // Every array element is cast to JsonObject, so a non-object element throws
                // InvalidCastException and stops construction.
                IdentitySet identitySet = new IdentitySet((JsonObject)item);
                
                GrantedToIdentities.Add(identitySet);
            }

            JsonObject invitationObject = e.GetObjectValue("invitation");

            if (invitationObject != null)
            {
                invitation = new SharingInvitation(invitationObject);
            }

            JsonObject inheritedFromObject = e.GetObjectValue("inheritedFrom");

            if (inheritedFromObject != null)
            {
                inheritedFrom = new ItemReference(inheritedFromObject);
            }

            JsonObject linkObject = e.GetObjectValue("link");

            if (linkObject != null)
            {
                // The link is parsed with SharingLink's response constructor, so its writable
                // fields start out with the server's values.
                link = new SharingLink(linkObject);
            }

            IList<string> rolesStringArray = e.GetStringArrayValues("roles");

            for (int i = 0; i < rolesStringArray.Count; i++)
            {
                // Null and empty role strings are skipped; for example ["read", "", null] yields a
                // single role.
                if (rolesStringArray[i] != null && rolesStringArray[i].Length > 0)
                {
                    Roles.Add(rolesStringArray[i].ToPermissionType());
                }
            }

            shareId = e.GetStringValue("shareId");

            // ExpirationTime and HasPassword come straight from the parser with no presence check,
            // unlike the nested objects above.
            expirationTime = e.GetDateTimeValue("expirationDateTime");

            hasPassword = e.GetBooleanValue("hasPassword");
        }
    }
}
