using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// The permission resource.
    /// </summary>
    public class Permission
    {
        private readonly string id;
        private readonly IdentitySet grantedTo;
        private readonly IList<IdentitySet> grantedToIdentities = new List<IdentitySet>();
        private readonly SharingInvitation invitation;
        private readonly ItemReference inheritedFrom;
        private readonly SharingLink link;
        private readonly IList<PermissionType> roles = new List<PermissionType>();
        private readonly string shareId;

        /// <summary>
        /// Gets the unique identifier for the permission among all permissions on the item (read-only).
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets the Identity, SharePointIdentitySet, or SharePointGroup representing the entity that this permission grants access to.
        /// </summary>
        public IdentitySet GrantedTo
        {
            get { return grantedTo; }
        }

        /// <summary>
        /// Gets for user type permissions, the details of the users and applications for this permission.
        /// </summary>
        public IList<IdentitySet> GrantedToIdentities
        {
            get { return grantedToIdentities; }
        }

        /// <summary>
        /// Gets the invitation resource if the permission was created by an invitation.
        /// </summary>
        public SharingInvitation Invitation
        {
            get { return invitation; }
        }

        /// <summary>
        /// Gets information about the parent drive item that is used to determine inherited permissions, if present (read-only).
        /// </summary>
        public ItemReference InheritedFrom
        {
            get { return inheritedFrom; }
        }

        /// <summary>
        /// Gets the sharing link details, if the permission is a link type permission.
        /// </summary>
        public SharingLink Link
        {
            get { return link; }
        }

        /// <summary>
        /// Gets the type of permission a user may hold for the a shared item.
        /// </summary>
        public IList<PermissionType> Roles
        {
            get { return roles; }
        }

        /// <summary>
        /// Gets the unique guid for a shared link (read-only).
        /// </summary>
        public string ShareId
        {
            get { return shareId; }
        }

        /// <summary>
        /// The time at which the permission will expire.
        /// </summary>
        public DateTime ExpirationTime;

        /// <summary>
        /// Indicates whether the sharing link is protected with a password (read-only).
        /// </summary>
        public bool HasPassword;

        /// <summary>
        /// Initializes a new instance of the <see cref="Permission" /> class.
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// Builds a permission from a response. List members start empty and are only appended to,
        /// so an absent array leaves an empty list rather than null.
        /// </summary>
        internal Permission(JsonObject e)
        {
            id = e.GetStringValue("id");

            JsonObject grantedToValue = e.GetObjectValue("grantedTo");

            if (grantedToValue != null)
            {
                grantedTo = new IdentitySet(grantedToValue);
            }

            // Each array element is cast to JsonObject; a non-object element would throw
            // InvalidCastException.
            foreach (JsonObject identityValue in e.GetArrayValues("grantedToIdentities"))
            {
                IdentitySet value = new IdentitySet(identityValue);
                // Adds through the property, which returns the same list instance as the field.
                GrantedToIdentities.Add(value);
            }

            JsonObject invitationValue = e.GetObjectValue("invitation");

            if (invitationValue != null)
            {
                invitation = new SharingInvitation(invitationValue);
            }

            JsonObject inheritedFromValue = e.GetObjectValue("inheritedFrom");

            if (inheritedFromValue != null)
            {
                inheritedFrom = new ItemReference(inheritedFromValue);
            }

            JsonObject linkValue = e.GetObjectValue("link");

            if (linkValue != null)
            {
                link = new SharingLink(linkValue);
            }

            // Each role string is mapped through StringHelper; unknown strings map to whatever
            // value that helper returns.
            foreach (string item in e.GetStringArrayValues("roles"))
            {
                PermissionType value = StringHelper.GetPermissionType(item);
                Roles.Add(value);
            }

            shareId = e.GetStringValue("shareId");
            // ExpirationTime and HasPassword are public fields, not read-only properties, so
            // callers can overwrite values parsed here.
            ExpirationTime = e.GetDateTimeValue("expirationDateTime");
            HasPassword = e.GetBooleanValue("hasPassword");
        }
    }
}
