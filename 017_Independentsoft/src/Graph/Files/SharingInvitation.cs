/*
 * Describes the invitation behind a share: the address, who sent it and whether sign-in is needed.
 * The values are filled from JSON by the internal constructor or left at their defaults by the
 * parameterless one.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class SharingInvitation
    {
        private readonly string email;
        private readonly IdentitySet invitedBy;
        private readonly bool signInRequired;

        public string Email
        {
            get { return email; }
        }

        public IdentitySet InvitedBy
        {
            get { return invitedBy; }
        }

        public bool SignInRequired
        {
            get { return signInRequired; }
        }

        public SharingInvitation()
        {
        }

        internal SharingInvitation(JsonObject e)
        {
            email = e.GetStringValue("email");

            JsonObject invitedByObject = e.GetObjectValue("invitedBy");

            // InvitedBy stays null when the JSON carries no "invitedBy" object, while the other
            // two fields take whatever the parser returns.
            if (invitedByObject != null)
            {
                invitedBy = new IdentitySet(invitedByObject);
            }

            signInRequired = e.GetBooleanValue("signInRequired");
        }
    }
}
