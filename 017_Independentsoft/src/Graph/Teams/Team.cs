/*
 * Models a Teams team as read from a JSON object. The internal constructor copies the plain
 * members and maps the specialization and visibility strings to enums through Utilities. It wraps
 * each nested settings object (fun, guest, member, messaging, discovery, class) in its own class
 * only when present. Id, WebUrl and CreatedTime are readonly and come only from JSON; everything
 * else is a public field callers can set.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Teams
{
    public class Team
    {
        private readonly string id;
        public string DisplayName;
        public string Description;
        public string Classification;
        public TeamFunSettings FunSettings;
        public TeamGuestSettings GuestSettings;
        public string InternalId;
        public bool IsArchived;
        public TeamMemberSettings MemberSettings;
        public TeamMessagingSettings MessagingSettings;
        public TeamDiscoverySettings DiscoverySettings;
        private readonly string webUrl;
        public TeamClassSettings ClassSettings;
        /// <summary>
        /// Specialization starts at None and Visibility at Public, and each keeps that value when
        /// the JSON yields no string for it.
        /// </summary>
        public TeamSpecialization Specialization = TeamSpecialization.None;
        public TeamVisibilityType Visibility = TeamVisibilityType.Public;
        public bool IsMembershipLimitedToOwners;        
        private readonly DateTime createdTime;

        public string Id
        {
            get { return id; }
        }

        public string WebUrl
        {
            get { return webUrl; }
        }

        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        public Team()
        {
        }

        /// <summary>
        /// Each member is looked up by its name, so the order of the reads below is independent of
        /// the order in the JSON text.
        /// </summary>
        internal Team(JsonObject json)
        {
            id = json.GetStringValue("id");
            DisplayName = json.GetStringValue("displayName");
            Description = json.GetStringValue("description");
            Classification = json.GetStringValue("classification");

            string specialization = json.GetStringValue("specialization");

            if (specialization != null)
            {
                Specialization = Utilities.GetTeamSpecialization(specialization);
            }            

            string visibility = json.GetStringValue("visibility");

            if (visibility != null)
            {
                Visibility = Utilities.GetTeamVisibilityType(visibility);
            }

            JsonObject funSettings = json.GetObjectValue("funSettings");

            // A settings field stays null when its object is absent, so a Team read from sparse
            // JSON can carry some settings and not others. A Team from the public constructor has
            // all six null, so check each one before use.
            if (funSettings != null)
            {
                FunSettings = new TeamFunSettings(funSettings);
            }

            JsonObject guestSettings = json.GetObjectValue("guestSettings");

            if (guestSettings != null)
            {
                GuestSettings = new TeamGuestSettings(guestSettings);
            }

            InternalId = json.GetStringValue("internalId");
            IsArchived = json.GetBooleanValue("isArchived");

            JsonObject memberSettings = json.GetObjectValue("memberSettings");

            if (memberSettings != null)
            {
                MemberSettings = new TeamMemberSettings(memberSettings);
            }

            JsonObject messagingSettings = json.GetObjectValue("messagingSettings");

            if (messagingSettings != null)
            {
                MessagingSettings = new TeamMessagingSettings(messagingSettings);
            }

            JsonObject discoverySettings = json.GetObjectValue("discoverySettings");

            if (discoverySettings != null)
            {
                DiscoverySettings = new TeamDiscoverySettings(discoverySettings);
            }

            webUrl = json.GetStringValue("webUrl");

            JsonObject classSettings = json.GetObjectValue("classSettings");

            if (classSettings != null)
            {
                ClassSettings = new TeamClassSettings(classSettings);
            }                        

            IsMembershipLimitedToOwners = json.GetBooleanValue("isMembershipLimitedToOwners");
            createdTime = json.GetDateTimeValue("createdDateTime");
        }

        /// <summary>
        /// Returns DisplayName, which is null when the team has no name set.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
